using OxyPlot.Series;

namespace OxyPlot.Avalonia
{
    /// <summary>
    /// Avalonia wrapper that copies its volume items into a PrivotecVolumeSeries.
    /// </summary>
    public class VolumeSeries : XYAxisSeries
    {
        public VolumeSeries()
        {
            InternalSeries = new PrivotecVolumeSeries();
        }

        public override OxyPlot.Series.Series CreateModel()
        {
            SynchronizeProperties(InternalSeries);
            return InternalSeries;
        }

        protected override void SynchronizeProperties(OxyPlot.Series.Series series)
        {
            base.SynchronizeProperties(series);
            var s = (PrivotecVolumeSeries)series;
            // When Items is null the existing model items are kept; otherwise each must be an OhlcvItem.
            if (Items != null)
            {
                s.Items.Clear();
                foreach (var item in Items)
                {
                    s.Items.Add((OhlcvItem)item);
                }
            }
        }
    }
}
