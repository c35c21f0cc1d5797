// Stand-in for the OxyPlot.Avalonia package, which no registry here serves: only what src/ calls.
using System;
using System.Collections.Generic;
using Avalonia;
using Avalonia.Media;

namespace OxyPlot.Avalonia
{
    /// <summary>
    /// Base of the line wrappers: the line and marker settings of an OxyPlot line series.
    /// </summary>
    public abstract class LineSeries : XYAxisSeries
    {
        public static readonly StyledProperty<Color> BrokenLineColorProperty =
            AvaloniaProperty.Register<LineSeries, Color>("BrokenLineColor");
        public static readonly StyledProperty<LineStyle> BrokenLineStyleProperty =
            AvaloniaProperty.Register<LineSeries, LineStyle>("BrokenLineStyle", LineStyle.Solid);
        public static readonly StyledProperty<double> BrokenLineThicknessProperty =
            AvaloniaProperty.Register<LineSeries, double>("BrokenLineThickness");
        public static readonly StyledProperty<double[]> DashesProperty =
            AvaloniaProperty.Register<LineSeries, double[]>("Dashes");
        public static readonly StyledProperty<Action<List<ScreenPoint>, List<ScreenPoint>>> DecimatorProperty =
            AvaloniaProperty.Register<LineSeries, Action<List<ScreenPoint>, List<ScreenPoint>>>("Decimator");
        public static readonly StyledProperty<LineJoin> LineJoinProperty =
            AvaloniaProperty.Register<LineSeries, LineJoin>(nameof(LineJoin), LineJoin.Bevel);
        public static readonly StyledProperty<LineStyle> LineStyleProperty =
            AvaloniaProperty.Register<LineSeries, LineStyle>(nameof(LineStyle), LineStyle.Solid);
        public static readonly StyledProperty<Color> MarkerFillProperty =
            AvaloniaProperty.Register<LineSeries, Color>("MarkerFill");
        public static readonly StyledProperty<ScreenPoint[]> MarkerOutlineProperty =
            AvaloniaProperty.Register<LineSeries, ScreenPoint[]>("MarkerOutline");
        public static readonly StyledProperty<int> MarkerResolutionProperty =
            AvaloniaProperty.Register<LineSeries, int>("MarkerResolution");
        public static readonly StyledProperty<double> MarkerSizeProperty =
            AvaloniaProperty.Register<LineSeries, double>(nameof(MarkerSize), 3);
        public static readonly StyledProperty<Color> MarkerStrokeProperty =
            AvaloniaProperty.Register<LineSeries, Color>("MarkerStroke");
        public static readonly StyledProperty<double> MarkerStrokeThicknessProperty =
            AvaloniaProperty.Register<LineSeries, double>("MarkerStrokeThickness", 1);
        public static readonly StyledProperty<MarkerType> MarkerTypeProperty =
            AvaloniaProperty.Register<LineSeries, MarkerType>(nameof(MarkerType), MarkerType.None);
        public static readonly StyledProperty<double> MinimumSegmentLengthProperty =
            AvaloniaProperty.Register<LineSeries, double>("MinimumSegmentLength", 2);
        public static readonly StyledProperty<double> StrokeThicknessProperty =
            AvaloniaProperty.Register<LineSeries, double>(nameof(StrokeThickness), 2);
        public static readonly StyledProperty<bool> CanTrackerInterpolatePointsProperty =
            AvaloniaProperty.Register<LineSeries, bool>("CanTrackerInterpolatePoints", true);

        /// <summary>
        /// Only these five properties have CLR accessors in this stub; the package's LineSeries
        /// exposes one for every registered property.
        /// </summary>
        public LineJoin LineJoin
        {
            get { return GetValue(LineJoinProperty); }
            set { SetValue(LineJoinProperty, value); }
        }

        public LineStyle LineStyle
        {
            get { return GetValue(LineStyleProperty); }
            set { SetValue(LineStyleProperty, value); }
        }

        public double MarkerSize
        {
            get { return GetValue(MarkerSizeProperty); }
            set { SetValue(MarkerSizeProperty, value); }
        }

        public MarkerType MarkerType
        {
            get { return GetValue(MarkerTypeProperty); }
            set { SetValue(MarkerTypeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// The names of the items' X and Y members; null reads each item as a data point.
        /// </summary>
        public string DataFieldX { get; set; }

        public string DataFieldY { get; set; }

        public IBrush Brush { get; set; }
    }
}
