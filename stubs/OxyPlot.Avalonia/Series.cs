// Stand-in for the OxyPlot.Avalonia package, which no registry here serves: only what src/ calls.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace OxyPlot.Avalonia
{
    /// <summary>
    /// Base of the Avalonia series wrappers: an items control that fills one OxyPlot model series.
    /// </summary>
    public abstract class Series : ItemsControl
    {
        public static readonly StyledProperty<Color> ColorProperty =
            AvaloniaProperty.Register<Series, Color>(nameof(Color));

        public Color Color
        {
            get { return GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// The model series that this wrapper fills.
        /// </summary>
        public OxyPlot.Series.Series InternalSeries { get; protected set; }

        /// <summary>
        /// Copies this wrapper's properties and items into <see cref="InternalSeries"/> and returns it.
        /// </summary>
        public abstract OxyPlot.Series.Series CreateModel();

        protected virtual void SynchronizeProperties(OxyPlot.Series.Series series)
        {
            series.IsVisible = IsVisible;
        }

        /// <summary>
        /// Asks the plot that holds the series' model to redraw.
        /// </summary>
        protected static void AppearanceChanged(AvaloniaObject d, AvaloniaPropertyChangedEventArgs e)
        {
            ((Series)d).InternalSeries?.PlotModel?.InvalidatePlot(false);
        }
    }
}
