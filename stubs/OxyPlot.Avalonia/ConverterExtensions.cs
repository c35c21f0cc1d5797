// Stand-in for the OxyPlot.Avalonia package, which no registry here serves: only what src/ calls.
using Avalonia.Media;

namespace OxyPlot.Avalonia
{
    /// <summary>
    /// Converts Avalonia colours and brushes to OxyPlot colours.
    /// </summary>
    public static class ConverterExtensions
    {
        public static OxyColor ToOxyColor(this Color color)
        {
            return OxyColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// A solid colour brush gives its colour; any other brush, null included, gives undefined.
        /// </summary>
        public static OxyColor ToOxyColor(this IBrush brush)
        {
            return brush is ISolidColorBrush solid ? solid.Color.ToOxyColor() : OxyColors.Undefined;
        }
    }
}
