/*
 * Exposes a candlestick series as an Avalonia element whose styled properties are copied onto an
 * internal OxyPlot series model. The constructor creates that model, and CreateModel pushes the
 * current property values and items into it. CreateModel returns that same instance on every call,
 * so repeated calls refresh it rather than replace it. Synchronisation also resets an out-of-range
 * ZoomIndex to 0 and fixes the line style and join.
 */
using Avalonia;
using Avalonia.Media;
using OxyPlot.Series;

namespace OxyPlot.Avalonia
{
    /// <summary>
    /// Every entry in the inherited Items collection must be a CandleItem, because synchronisation
    /// casts each one.
    /// </summary>
    public class CandleSeries : XYAxisSeries
    {
        /// <summary>
        /// These map onto the model's IncreasingColor, Color and DecreasingColor. By default rising
        /// candles are red and falling ones green.
        /// </summary>
        public static readonly StyledProperty<Color> PositiveColorProperty =
            AvaloniaProperty.Register<CandleSeries, Color>(nameof(PositiveColor), Colors.Red);
        public static readonly StyledProperty<Color> EqualColorProperty =
            AvaloniaProperty.Register<CandleSeries, Color>(nameof(EqualColor), Colors.White);
        public static readonly StyledProperty<Color> NegativeColorProperty =
            AvaloniaProperty.Register<CandleSeries, Color>(nameof(NegativeColor), Colors.Green);
        public static readonly StyledProperty<double> StrokeThicknessProperty =
            AvaloniaProperty.Register<CandleSeries, double>(nameof(StrokeThickness), 1);
        /// <summary>
        /// By default rising candles are drawn hollow and falling ones filled.
        /// </summary>
        public static readonly StyledProperty<bool> NegativeHollowProperty =
            AvaloniaProperty.Register<CandleSeries, bool>(nameof(NegativeHollow));
        public static readonly StyledProperty<bool> PositiveHollowProperty =
           AvaloniaProperty.Register<CandleSeries, bool>(nameof(PositiveHollow), defaultValue: true);
        public static readonly StyledProperty<double> CandleWidthProperty =
            AvaloniaProperty.Register<CandleSeries, double>(nameof(CandleWidth), defaultValue: 1);
        /// <summary>
        /// A value outside 0 to 9 is reset to 0 at the next synchronisation, so the default 4 or 9
        /// survives while 12 or -1 becomes 0.
        /// </summary>
        public static readonly StyledProperty<int> ZoomIndexProperty =
            AvaloniaProperty.Register<CandleSeries, int>(nameof(ZoomIndex), defaultValue: 4);
        public static readonly StyledProperty<string> DefaultTrackerFormatStringProperty =
            AvaloniaProperty.Register<CandleSeries, string>(nameof(DefaultTrackerFormatString), defaultValue: "");

        public CandleSeries()
        {
            InternalSeries = new PrivotecCandleSeries();
        }

        public Color PositiveColor
        {
            get { return GetValue(PositiveColorProperty); }
            set { SetValue(PositiveColorProperty, value); }
        }

        public Color EqualColor
        {
            get { return GetValue(EqualColorProperty); }
            set { SetValue(EqualColorProperty, value); }
        }

        public Color NegativeColor
        {
            get { return GetValue(NegativeColorProperty); }
            set { SetValue(NegativeColorProperty, value); }
        }

        public double StrokeThickness
        {
            get { return GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public bool NegativeHollow
        {
            get { return GetValue(NegativeHollowProperty); }
            set { SetValue(NegativeHollowProperty, value); }
        }

        public bool PositiveHollow
        {
            get { return GetValue(PositiveHollowProperty); }
            set { SetValue(PositiveHollowProperty, value); }
        }

        public int ZoomIndex
        {
            get { return GetValue(ZoomIndexProperty); }
            set { SetValue(ZoomIndexProperty, value); }
        }


        public double CandleWidth
        {
            get { return GetValue(CandleWidthProperty); }
            set { SetValue(CandleWidthProperty, value); }
        }

        public string DefaultTrackerFormatString
        {
            get { return GetValue(DefaultTrackerFormatStringProperty); }
            set { SetValue(DefaultTrackerFormatStringProperty, value); }
        }

        public override OxyPlot.Series.Series CreateModel()
        {
            SynchronizeProperties(InternalSeries);
            return InternalSeries;
        }

        protected override void SynchronizeProperties(OxyPlot.Series.Series series)
        {
            base.SynchronizeProperties(series);

            // The write goes through SetValue, so the corrected value is stored on the element
            // itself, not only used for this pass.
            if (ZoomIndex < 0 || ZoomIndex > 9)
            {
                ZoomIndex = 0;
            }

            // Throws InvalidCastException for any other series type.
            var s = (PrivotecCandleSeries)series;

            s.StrokeThickness = StrokeThickness;
            // Line style and join are fixed here rather than taken from any element property.
            s.LineStyle = LineStyle.Solid;
            s.CandleWidth = CandleWidth;
            s.IncreasingColor = PositiveColor.ToOxyColor();
            s.DecreasingColor = NegativeColor.ToOxyColor();
            s.Color = EqualColor.ToOxyColor();
            s.PositiveHollow = PositiveHollow;
            s.NegativeHollow = NegativeHollow;
            s.LineJoin = LineJoin.Miter;

            // When Items is null, the model keeps its existing items. Otherwise the model's items
            // are cleared and refilled, so an entry that is not a CandleItem throws after the
            // clear and leaves only the entries before it.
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
