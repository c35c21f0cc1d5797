/*
 * Bridges an Avalonia control to a KLineGapSeries plot series. Settings live as styled properties
 * on the wrapper, and a single KLineGapSeries is created in the constructor. CreateModel copies
 * the base series settings onto that instance, then the gap count, colours, decimal digit, step,
 * candle items and original data list, and returns it. Every call therefore reconfigures the same
 * object rather than building a new one.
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
    using System.Collections.Generic;

    public class KLineGapDataSeries : XYAxisSeries
    {
        /// <summary>
        /// The gap count property.
        /// </summary>
        public static readonly StyledProperty<int> GapCountProperty =
            AvaloniaProperty.Register<KLineGapDataSeries, int>(nameof(GapCountProperty), 1);

        /// <summary>
        /// Has no default value; it is converted to the internal series' RectColor on every
        /// synchronization.
        /// </summary>
        public static readonly StyledProperty<IBrush> RectForegroundProperty =
                AvaloniaProperty.Register<KLineGapDataSeries, IBrush>(nameof(RectForeground));

        /// <summary>
        /// The decimal digit property.
        /// </summary>
        public static readonly StyledProperty<int> DecimalDigitProperty =
            AvaloniaProperty.Register<KLineGapDataSeries, int>(nameof(DecimalDigitProperty), 2);

        /// <summary>
        /// Handed to the internal series' OriginalItems as the same list reference, not copied,
        /// unlike Items, which is rebuilt item by item.
        /// </summary>
        public static readonly StyledProperty<List<CandleItem>> OriginalDataProperty =
        AvaloniaProperty.Register<KLineGapDataSeries, List<CandleItem>>(nameof(OriginalData));

        public static readonly StyledProperty<int> StepProperty =
            AvaloniaProperty.Register<KLineGapDataSeries, int>(nameof(Step), 1);

        public int GapCount
        {
            get => GetValue(GapCountProperty);
            set => SetValue(GapCountProperty, value);
        }

        public IBrush RectForeground
        {
            get => GetValue(RectForegroundProperty);
            set => SetValue(RectForegroundProperty, value);
        }

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalDigit
        {
            get => GetValue(DecimalDigitProperty);
            set => SetValue(DecimalDigitProperty, value);
        }

        public List<CandleItem> OriginalData
        {
            get => GetValue(OriginalDataProperty);
            set => SetValue(OriginalDataProperty, value);
        }

        public int Step
        {
            get => GetValue(StepProperty);
            set => SetValue(StepProperty, value);
        }

        public KLineGapDataSeries()
        {
            this.InternalSeries = new KLineGapSeries();
        }

        public override OxyPlot.Series.Series CreateModel()
        {
            SynchronizeProperties(InternalSeries);
            return InternalSeries;
        }

        protected override void SynchronizeProperties(OxyPlot.Series.Series series)
        {
            base.SynchronizeProperties(series);
            var s = (KLineGapSeries)series;
            // Fixed at 12 on every synchronization; no wrapper property controls it.
            s.FontSize = 12;
            s.GapCount = GapCount;
            s.Color = this.Foreground.ToOxyColor();
            s.RectColor = this.RectForeground.ToOxyColor();
            s.DecimalDigit = DecimalDigit;
            s.Step = Step;
            // When Items is null the internal list keeps whatever it last held; otherwise clearing
            // first stops repeated CreateModel calls from duplicating candles.
            if (Items != null)
            {
                s.Items.Clear();
                foreach (var item in Items)
                {
                    // Every item must be a CandleItem; any other type throws InvalidCastException
                    // here.
                    s.Items.Add((CandleItem)item);
                }
            }
            s.OriginalItems = this.OriginalData;
        }
    }
}
