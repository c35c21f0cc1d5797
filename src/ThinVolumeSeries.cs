using OxyPlot.Series;

namespace OxyPlot.Avalonia
{
    /// <summary>
    /// Volume series whose bars are not drawn at full width.
    /// </summary>
    public class ThinVolumeSeries : VolumeSeries
    {
        public ThinVolumeSeries() : base()
        {
            // Only applies when the base constructor created a PrivotecVolumeSeries; otherwise
            // nothing changes.
            if (this.InternalSeries is PrivotecVolumeSeries volumeSeries)
            {
                volumeSeries.IsDrawFullWidth = false;
            }
        }
    }
}
