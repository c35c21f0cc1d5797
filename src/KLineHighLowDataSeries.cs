/*
 * Wraps a KLineHighLowSeries for Avalonia. The series is created once in the constructor and
 * returned by every CreateModel call, after SynchronizeProperties copies onto it the base
 * settings, the foreground colour, a fixed font size of 12, the decimal digit count and the candle
 * items.
 */
namespace OxyPlot.Avalonia
{
    using global::Avalonia;
    using global::Avalonia.Controls;
    using global::Avalonia.Media;
    using global::Avalonia.Styling;
    using OxyPlot;
    using OxyPlot.Legends;
    using OxyPlot.Series;

    public class KLineHighLowDataSeries : XYAxisSeries
    {
        /// <summary>
        /// The decimal digit property.
        /// </summary>
        public static readonly StyledProperty<int> DecimalDigitProperty =
            AvaloniaProperty.Register<KLineHighLowDataSeries, int>(nameof(DecimalDigitProperty), 2);

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalDigit
        {
            get => GetValue(DecimalDigitProperty);
            set => SetValue(DecimalDigitProperty, value);
        }

        public KLineHighLowDataSeries()
        {
            this.InternalSeries = new KLineHighLowSeries();
        }

        public override OxyPlot.Series.Series CreateModel()
        {
            SynchronizeProperties(InternalSeries);
            return InternalSeries;
        }

        protected override void SynchronizeProperties(OxyPlot.Series.Series series)
        {
            base.SynchronizeProperties(series);
            var s = (KLineHighLowSeries)series;
            s.Color = this.Foreground.ToOxyColor();
            s.FontSize = 12;
            s.DecimalDigit = DecimalDigit;
            // A null Items leaves the internal items unchanged; otherwise the list is cleared and
            // refilled, so each entry must be a CandleItem or the cast throws
            // InvalidCastException.
            if (Items != null)
            {
                s.Items.Clear();
                foreach (var item in Items)
                {
                    s.Items.Add((CandleItem)item);
                }
            }
        }
    }
}
