/*
 * Wraps a trend line model in an Avalonia LineSeries, copying selected line properties and items
 * into it. The static constructor attaches the inherited AppearanceChanged handler to changes of
 * the inherited line and marker properties. CreateModel then synchronises the single model built
 * in the instance constructor and returns it.
 */
using Avalonia;
using OxyPlot.Series;

namespace OxyPlot.Avalonia
{
    public class TrendSeries : LineSeries
    {
        /// <summary>
        /// Runs once per type. Because the handlers are registered for LineSeries, they fire for a
        /// property change on any LineSeries instance, not only on a TrendSeries.
        /// </summary>
        static TrendSeries()
        {
            BrokenLineColorProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            BrokenLineStyleProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            BrokenLineThicknessProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            DashesProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            DecimatorProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            LineJoinProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            LineStyleProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            MarkerFillProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            MarkerOutlineProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            MarkerResolutionProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            MarkerSizeProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            MarkerStrokeProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            MarkerStrokeThicknessProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            MarkerTypeProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            MinimumSegmentLengthProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            StrokeThicknessProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);

            // Visibility and tracker interpolation also count as appearance changes and reach the
            // same handler.
            IsVisibleProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
            CanTrackerInterpolatePointsProperty.Changed.AddClassHandler<LineSeries>(AppearanceChanged);
        }

        public TrendSeries()
        {
            InternalSeries = new PrivotecTrendSeries();
        }

        public override OxyPlot.Series.Series CreateModel()
        {
            SynchronizeProperties(InternalSeries);
            return InternalSeries;
        }

        protected override void SynchronizeProperties(OxyPlot.Series.Series series)
        {
            base.SynchronizeProperties(series);

            // Throws InvalidCastException unless the model is the type created in the constructor.
            var s = (PrivotecTrendSeries)series;

            // Properties not listed here reach the model only if base synchronisation copies them.
            s.StrokeThickness = StrokeThickness;
            s.LineStyle = LineStyle;
            s.Color = Color.ToOxyColor();
            s.LineJoin = LineJoin;
            s.DataFieldX = DataFieldX;
            s.DataFieldY = DataFieldY;
            s.MarkerSize = MarkerSize;
            s.MarkerType = MarkerType;
            s.IsVisible = IsVisible;


            // Null Items leaves the model's items untouched. Otherwise each entry must be a
            // TrendItem, and a mismatch throws after the clear, leaving only the entries before
            // it.
            if (Items != null)
            {
                s.Items.Clear();
                foreach (var item in Items)
                {
                    s.Items.Add((TrendItem)item);
                }
            }
        }
    }
}
