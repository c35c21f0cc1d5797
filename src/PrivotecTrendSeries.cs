using System.Collections.Generic;

namespace OxyPlot.Series
{
    /// <summary>
    /// Line series over a list of trend items.
    /// </summary>
    public class PrivotecTrendSeries : LineSeries
    {
        public PrivotecTrendSeries()
        {
            ItemsSource = Items;
        }

        public List<TrendItem> Items { get; } = new List<TrendItem>();
    }
}
