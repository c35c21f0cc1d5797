using System;
using System.Collections.Generic;

namespace OxyPlot.Series
{
    /// <summary>
    /// Draws the newest open price gaps as rectangles that reach to the last K-line, with their bounds.
    /// </summary>
    public class KLineGapSeries : XYAxisSeries
    {
        public List<CandleItem> Items { get; } = new List<CandleItem>();

        /// <summary>
        /// Where gaps are looked for; Items when null.
        /// </summary>
        public List<CandleItem> OriginalItems { get; set; }

        public OxyColor Color { get; set; }

        public OxyColor RectColor { get; set; }

        /// <summary>
        /// Decimals of the bounds written.
        /// </summary>
        public int DecimalDigit { get; set; }

        /// <summary>
        /// How many of the newest open gaps are drawn.
        /// </summary>
        public int GapCount { get; set; }

        /// <summary>
        /// The X distance between two K-lines.
        /// </summary>
        public double Step { get; set; }

        public override void Render(IRenderContext rc)
        {
            if (Items.Count == 0)
            {
                return;
            }

            var source = OriginalItems ?? Items;
            var gaps = new List<(double X, double Bottom, double Top, bool Up)>();
            for (int i = 1; i < source.Count; i++)
            {
                var item = source[i];
                gaps.RemoveAll(g => g.Up ? item.Low <= g.Bottom : item.High >= g.Top);
                if (item.Low > source[i - 1].High)
                {
                    gaps.Add((item.X, source[i - 1].High, item.Low, true));
                }
                else if (item.High < source[i - 1].Low)
                {
                    gaps.Add((item.X, item.High, source[i - 1].Low, false));
                }
            }

            var right = Items[Items.Count - 1].X + Step / 2;
            for (int i = Math.Max(0, gaps.Count - GapCount); i < gaps.Count; i++)
            {
                var rect = new OxyRect(
                    Transform(new DataPoint(gaps[i].X - Step / 2, gaps[i].Top)),
                    Transform(new DataPoint(right, gaps[i].Bottom)));
                rc.DrawRectangle(rect, RectColor, OxyColors.Undefined, 0, EdgeRenderingMode);
                DrawBound(rc, rect.TopLeft, gaps[i].Top, VerticalAlignment.Bottom);
                DrawBound(rc, rect.BottomLeft, gaps[i].Bottom, VerticalAlignment.Top);
            }
        }

        private void DrawBound(IRenderContext rc, ScreenPoint point, double value, VerticalAlignment alignment)
        {
            rc.DrawText(point, value.ToString("F" + DecimalDigit, ActualCulture), Color, ActualFont, ActualFontSize,
                ActualFontWeight, 0, HorizontalAlignment.Left, alignment, null);
        }
    }
}
