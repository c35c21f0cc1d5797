using System;

namespace OxyPlot.Series
{
    /// <summary>
    /// Candlestick series whose rising or falling bodies can be left hollow; an unchanged candle is
    /// drawn in the series' colour.
    /// </summary>
    public class PrivotecCandleSeries : CandleStickSeries
    {
        public bool PositiveHollow { get; set; }

        public bool NegativeHollow { get; set; }

        public override void Render(IRenderContext rc)
        {
            var dashes = LineStyle.GetDashArray();
            foreach (var item in Items)
            {
                var rising = item.Close > item.Open;
                var falling = item.Close < item.Open;
                var color = rising ? IncreasingColor : falling ? DecreasingColor : ActualColor;
                var hollow = rising ? PositiveHollow : falling && NegativeHollow;
                var top = Math.Max(item.Open, item.Close);
                var bottom = Math.Min(item.Open, item.Close);

                // The wick stops at the body, so a hollow body stays empty.
                rc.DrawLine(new[] { Transform(new DataPoint(item.X, item.High)), Transform(new DataPoint(item.X, top)) },
                    color, StrokeThickness, EdgeRenderingMode, dashes, LineJoin);
                rc.DrawLine(new[] { Transform(new DataPoint(item.X, bottom)), Transform(new DataPoint(item.X, item.Low)) },
                    color, StrokeThickness, EdgeRenderingMode, dashes, LineJoin);
                var body = new OxyRect(
                    Transform(new DataPoint(item.X - CandleWidth / 2, top)),
                    Transform(new DataPoint(item.X + CandleWidth / 2, bottom)));
                rc.DrawRectangle(body, hollow ? OxyColors.Undefined : color, color, StrokeThickness, EdgeRenderingMode);
            }
        }
    }
}
