// Stand-in for the OxyPlot.Avalonia package, which no registry here serves: only what src/ calls.
namespace OxyPlot.Avalonia
{
    /// <summary>
    /// Base of the wrappers whose model series use an X and a Y axis.
    /// </summary>
    public abstract class XYAxisSeries : Series
    {
    }
}
