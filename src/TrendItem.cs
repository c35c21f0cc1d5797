namespace OxyPlot.Series
{
    /// <summary>
    /// One point of a trend line.
    /// </summary>
    public class TrendItem : IDataPointProvider
    {
        public double X { get; set; }

        public double Y { get; set; }

        public DataPoint GetDataPoint()
        {
            return new DataPoint(X, Y);
        }
    }
}
