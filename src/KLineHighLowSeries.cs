using System.Collections.Generic;

namespace OxyPlot.Series
{
    /// <summary>
    /// Marks the highest High and the lowest Low of the items in the X axis' visible range with a
    /// short line and the value.
    /// </summary>
    public class KLineHighLowSeries : XYAxisSeries
    {
        public List<CandleItem> Items { get; } = new List<CandleItem>();

        public OxyColor Color { get; set; }

        /// <summary>
        /// Decimals of the values written.
        /// </summary>
        public int DecimalDigit { get; set; }

        public override void Render(IRenderContext rc)
        {
            CandleItem high = null, low = null;
            foreach (var item in Items)
            {
                if (item.X >= XAxis.ActualMinimum && item.X <= XAxis.ActualMaximum)
                {
                    high = high == null || item.High > high.High ? item : high;
                    low = low == null || item.Low < low.Low ? item : low;
                }
            }

            if (high != null)
            {
                Mark(rc, high.X, high.High);
                Mark(rc, low.X, low.Low);
            }
        }

        /// <summary>
        /// Draws a short line from the point towards the middle of the X axis, and the value at its end.
        /// </summary>
        private void Mark(IRenderContext rc, double x, double y)
        {
            var toLeft = x > (XAxis.ActualMinimum + XAxis.ActualMaximum) / 2;
            var point = Transform(new DataPoint(x, y));
            var end = new ScreenPoint(point.X + (toLeft ? -20 : 20), point.Y);
            rc.DrawLine(new[] { point, end }, Color, 1, EdgeRenderingMode, null, LineJoin.Miter);
            rc.DrawText(end, y.ToString("F" + DecimalDigit, ActualCulture), Color, ActualFont, ActualFontSize,
                ActualFontWeight, 0, toLeft ? HorizontalAlignment.Right : HorizontalAlignment.Left,
                VerticalAlignment.Middle, null);
        }
    }
}
