using System;

namespace OxyPlot.Series
{
    /// <summary>
    /// Volume series whose bars are as wide as the smallest X step between its items, or half of it.
    /// </summary>
    public class PrivotecVolumeSeries : VolumeSeries
    {
        public bool IsDrawFullWidth { get; set; } = true;

        protected override void UpdateData()
        {
            base.UpdateData();
            var step = Items.Count < 2 ? 1 : double.MaxValue;
            for (int i = 1; i < Items.Count; i++)
            {
                step = Math.Min(step, Items[i].X - Items[i - 1].X);
            }

            BarWidth = IsDrawFullWidth ? step : step / 2;
        }
    }
}
