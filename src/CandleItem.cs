namespace OxyPlot.Series
{
    /// <summary>
    /// One K-line: X, Open, High, Low and Close.
    /// </summary>
    public class CandleItem : HighLowItem
    {
    }
}
