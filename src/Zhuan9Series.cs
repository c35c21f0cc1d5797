/*
 * Line series wrapper whose CreateModel pushes its own line settings and the IsTrend flag onto a
 * PrivotecZhuan9Series created in the constructor, then returns that same instance.
 * Synchronization runs the base copy first and then assigns stroke, style, colour, data fields,
 * markers and visibility explicitly, so these values are what the internal series ends up with.
 */
namespace OxyPlot.Avalonia
{
    using global::Avalonia;
    using global::Avalonia.Styling;
    using OxyPlot;
    using OxyPlot.Series;

    /// <summary>
    /// Line series that draws TrendItem data through a PrivotecZhuan9Series.
    /// </summary>
    public class Zhuan9Series : LineSeries
    {
        /// <summary>
        /// Defaults to false and is copied to the internal series' IsTrend on each synchronization.
        /// </summary>
        public static readonly StyledProperty<bool> IsTrendProperty =
            AvaloniaProperty.Register<LineSeries, bool>(nameof(IsTrend), false);

        public Zhuan9Series() : base()
        {
            this.InternalSeries = new PrivotecZhuan9Series();
        }

        public bool IsTrend
        {
            get { return this.GetValue(IsTrendProperty); }
            set { this.SetValue(IsTrendProperty, value); }
        }

        public override OxyPlot.Series.Series CreateModel()
        {
            SynchronizeProperties(this.InternalSeries);
            return this.InternalSeries;
        }

        protected override void SynchronizeProperties(OxyPlot.Series.Series series)
        {
            base.SynchronizeProperties(series);
            var s = (PrivotecZhuan9Series)series;
            s.StrokeThickness = this.StrokeThickness;
            s.LineStyle = this.LineStyle;
            s.Color = Brush.ToOxyColor();
            s.LineJoin = this.LineJoin;
            s.DataFieldX = this.DataFieldX;
            s.DataFieldY = this.DataFieldY;
            s.MarkerSize = this.MarkerSize;
            s.MarkerType = this.MarkerType;
            s.IsVisible = this.IsVisible;
            s.IsTrend = this.IsTrend;
            // Items are rebuilt only when non-null; each must be a TrendItem, otherwise the cast
            // throws InvalidCastException.
            if (this.Items != null)
            {
                s.Items.Clear();
                foreach (var item in this.Items)
                {
                    s.Items.Add((TrendItem)item);
                }
            }
        }
    }
}
