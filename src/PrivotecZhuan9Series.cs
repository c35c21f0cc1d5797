namespace OxyPlot.Series
{
    /// <summary>
    /// Nine-turn (九转) count: a point above the one four points earlier continues a rising count,
    /// one below continues a falling count, anything else ends both; a count runs 1 to 9 and starts
    /// again. Rising counts are written above their point, falling ones below.
    /// </summary>
    public class PrivotecZhuan9Series : PrivotecTrendSeries
    {
        /// <summary>
        /// Also draws the points as a line when true; only the numbers when false.
        /// </summary>
        public bool IsTrend { get; set; }

        public override void Render(IRenderContext rc)
        {
            if (IsTrend)
            {
                base.Render(rc);
            }

            var points = ActualPoints;
            int rising = 0, falling = 0;
            for (int i = 4; i < points.Count; i++)
            {
                rising = points[i].Y > points[i - 4].Y ? rising % 9 + 1 : 0;
                falling = points[i].Y < points[i - 4].Y ? falling % 9 + 1 : 0;
                if (rising + falling > 0)
                {
                    rc.DrawText(Transform(points[i]), (rising + falling).ToString(), ActualColor, ActualFont,
                        ActualFontSize, ActualFontWeight, 0, HorizontalAlignment.Center,
                        rising > 0 ? VerticalAlignment.Bottom : VerticalAlignment.Top, null);
                }
            }
        }
    }
}
