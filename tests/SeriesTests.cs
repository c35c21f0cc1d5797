/*
 * Contains xUnit tests that build wrapper series and render each through Render into an SVG
 * string. The tests then check what was drawn, either by regex over the SVG or by reading the
 * model series behind the wrapper. Texts turns each drawn string of a given colour into
 * "value@baseline". In that form, VerticalAlignment.Bottom shows as "baseline", Top as "hanging"
 * and Middle as "middle".
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Avalonia.Media;
using OxyPlot;
using OxyPlot.Avalonia;
using OxyPlot.Axes;
using OxyPlot.Series;
using Xunit;
using Wrapper = OxyPlot.Avalonia.Series;

public class SeriesTests
{
    /// <summary>
    /// Puts the wrapper's model into a plot with two linear axes and renders it as SVG.
    /// </summary>
    private static string Render(Wrapper wrapper, double xMin = double.NaN, double xMax = double.NaN)
    {
        var model = new PlotModel();
        // NaN limits let the X axis fit the data. The high/low test passes limits to set the
        // visible range.
        model.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Minimum = xMin, Maximum = xMax });
        // Y is fixed to 0–30, so every test value up to 29 falls inside the plot.
        model.Axes.Add(new LinearAxis { Position = AxisPosition.Left, Minimum = 0, Maximum = 30 });
        model.Series.Add(wrapper.CreateModel());
        var svg = new SvgExporter { Width = 600, Height = 400 }.ExportToString(model);
        // Detaches the model series so the same wrapper can be rendered again in a new plot, as
        // the gap and volume tests do.
        model.Series.Clear();
        return svg;
    }

    /// <summary>
    /// The texts drawn in the given colour, each with its SVG baseline.
    /// </summary>
    private static string[] Texts(string svg, string color)
    {
        // Depends on the exporter writing dominant-baseline before fill in each text element.
        // Group 2 is the text and group 1 is the baseline.
        return Regex.Matches(svg, "dominant-baseline=\"(\\w+)\"[^>]*fill=\"" + Regex.Escape(color) + "\">([^<]*)<")
            .Select(m => m.Groups[2].Value + "@" + m.Groups[1].Value).ToArray();
    }

    private static CandleItem Candle(double x, double low, double high)
    {
        // A rising candle whose body spans the whole range, so only Low and High matter to the gap
        // and high/low series.
        return new CandleItem { X = x, Open = low, Close = high, Low = low, High = high };
    }

    [Fact]
    public void CandlesAreDrawnInTheColourOfTheirDirection()
    {
        var series = new CandleSeries { PositiveColor = Colors.Red, NegativeColor = Colors.Lime, EqualColor = Colors.Blue };
        series.Items.Add(new CandleItem { X = 1, Open = 10, Close = 12, Low = 9, High = 13 });
        series.Items.Add(new CandleItem { X = 2, Open = 12, Close = 10, Low = 9, High = 13 });
        series.Items.Add(new CandleItem { X = 3, Open = 11, Close = 11, Low = 9, High = 13 });

        var svg = Render(series);

        // Rising candles are hollow by default, falling ones filled.
        Assert.Matches("<rect [^>]*style=\"fill:none;stroke:rgb\\(255,0,0\\)", svg);
        Assert.Matches("<rect [^>]*style=\"fill:rgb\\(0,255,0\\);stroke:rgb\\(0,255,0\\)", svg);
        // Open equals Close here, so this candle takes EqualColor.
        Assert.Matches("<rect [^>]*style=\"fill:rgb\\(0,0,255\\);stroke:rgb\\(0,0,255\\)", svg);
    }

    [Theory]
    [InlineData(-1, 0)]
    [InlineData(10, 0)]
    [InlineData(9, 9)]
    public void ZoomIndexOutsideZeroToNineBecomesZero(int zoomIndex, int expected)
    {
        // The range check takes effect when CreateModel is called, not when the property is set.
        var series = new CandleSeries { ZoomIndex = zoomIndex };
        series.CreateModel();
        Assert.Equal(expected, series.ZoomIndex);
    }

    [Fact]
    public void TrendItemsBecomeTheLinePoints()
    {
        var series = new TrendSeries { Color = Colors.Orange };
        series.Items.Add(new TrendItem { X = 1, Y = 5 });
        series.Items.Add(new TrendItem { X = 2, Y = 7 });

        var svg = Render(series);

        var model = (PrivotecTrendSeries)series.InternalSeries;
        var line = Regex.Match(svg, "points=\"([^\"]*)\" style=\"[^\"]*stroke:rgb\\(255,165,0\\)").Groups[1].Value;
        // Each expected point is formatted with up to four decimals, the form the asserted SVG
        // points attribute uses.
        Assert.Equal(string.Join(" ", new[] { model.Transform(new DataPoint(1, 5)), model.Transform(new DataPoint(2, 7)) }.Select(p => $"{p.X:0.####},{p.Y:0.####}")), line);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Zhuan9CountsTurnsAndDrawsTheLineOnlyWhenTrend(bool isTrend)
    {
        var series = new Zhuan9Series { Brush = Brushes.Purple, IsTrend = isTrend };
        // Fourteen rising points count 1 to 9 and again 1; an equal one ends the count; a lower one starts a falling count.
        foreach (var y in Enumerable.Range(0, 14).Concat(new[] { 10, 9 }))
        {
            // X is the item's index. Points 4 to 12 each beat the point four earlier and count 1
            // to 9, and point 13 wraps to 1. Point 14 (10) equals point 10, which ends the count.
            // Point 15 (9) is below point 11 (11), which gives a falling 1.
            series.Items.Add(new TrendItem { X = series.Items.Count, Y = y });
        }

        var svg = Render(series);

        var rising = Enumerable.Range(1, 9).Append(1).Select(n => n + "@baseline");
        Assert.Equal(rising.Append("1@hanging"), Texts(svg, "rgb(128,0,128)"));
        Assert.Equal(isTrend, svg.Contains("stroke:rgb(128,0,128)"));
    }

    [Fact]
    public void HighLowMarksTheExtremesOfTheVisibleItems()
    {
        var series = new KLineHighLowDataSeries { Foreground = Brushes.Blue, DecimalDigit = 3 };
        series.Items.Add(Candle(0, 1, 29));
        series.Items.Add(Candle(1, 10.1234, 12));
        series.Items.Add(Candle(2, 11, 20.5));

        // X=0, with its extremes 1 and 29, lies outside 0.5–2.5. The marks are therefore the high
        // 20.5 at X=2 and the low 10.1234 at X=1, written with three decimals. The high is drawn
        // first.
        var svg = Render(series, 0.5, 2.5);

        Assert.Equal(new[] { "20.500@middle", "10.123@middle" }, Texts(svg, "rgb(0,0,255)"));
    }

    [Fact]
    public void GapsShowTheNewestOpenOnesWithTheirBounds()
    {
        // Up gaps at 1 and 6, down gaps at 4 and 5: 3 fills the first, 6 fills the one at 5.
        var series = new KLineGapDataSeries { Foreground = Brushes.Blue, RectForeground = Brushes.Yellow, GapCount = 3 };
        // Traced: gap 1 (11–12) opens and is closed when candle 3's low of 10 reaches 11. Gap 4
        // (8–10) stays open. Gap 5 (5–6) opens and is closed when candle 6's high of 9.5 reaches
        // 6. Gap 6 (5–9) stays open. Two gaps remain, so GapCount 3 draws both.
        foreach (var candle in new[] { Candle(0, 10, 11), Candle(1, 12, 13), Candle(2, 12, 14), Candle(3, 10, 13), Candle(4, 6, 8), Candle(5, 4, 5), Candle(6, 9, 9.5), Candle(7, 9, 9.5) })
        {
            series.Items.Add(candle);
        }

        Assert.Equal(new[] { "10.00@baseline", "8.00@hanging", "9.00@baseline", "5.00@hanging" }, Texts(Render(series), "rgb(0,0,255)"));

        series.GapCount = 1;
        var svg = Render(series);
        Assert.Equal(new[] { "9.00@baseline", "5.00@hanging" }, Texts(svg, "rgb(0,0,255)"));
        // The rectangle runs from half a step before the gap to half a step after the last item.
        var model = (KLineGapSeries)series.InternalSeries;
        var rect = Regex.Match(svg, "<rect x=\"([\\d.]+)\" y=\"[\\d.]+\" width=\"([\\d.]+)\"[^>]*fill:rgb\\(255,255,0\\)");
        // The left edge at 5.5 and the right edge at 7.5 imply a step of 1. The check is to two
        // decimal places.
        Assert.Equal(model.Transform(new DataPoint(5.5, 0)).X, double.Parse(rect.Groups[1].Value), 2);
        Assert.Equal(model.Transform(new DataPoint(7.5, 0)).X, double.Parse(rect.Groups[1].Value) + double.Parse(rect.Groups[2].Value), 2);
    }

    [Fact]
    public void GapsAreLookedForInTheOriginalData()
    {
        // The original data holds an up gap from 11 to 12 at X=1. The only item drawn holds none,
        // yet both bounds appear.
        var series = new KLineGapDataSeries { Foreground = Brushes.Blue, OriginalData = new() { Candle(0, 10, 11), Candle(1, 12, 13) } };
        series.Items.Add(Candle(1, 10, 11));

        Assert.Equal(new[] { "12.00@baseline", "11.00@hanging" }, Texts(Render(series), "rgb(0,0,255)"));
    }

    [Fact]
    public void VolumeBarsTakeTheWholeOrHalfTheSmallestStep()
    {
        // The smallest step among X 0, 4, 6 and 10 is 2. The plain wrapper gives bars 2 wide and
        // the thin one 1.
        foreach (var (series, width) in new (OxyPlot.Avalonia.VolumeSeries, double)[] { (new OxyPlot.Avalonia.VolumeSeries(), 2), (new ThinVolumeSeries(), 1) })
        {
            foreach (var x in new[] { 0, 4, 6, 10 })
            {
                series.Items.Add(new OhlcvItem(x, 1, 2, 0, 1, 5, 3));
            }

            Render(series);
            Assert.Equal(width, ((PrivotecVolumeSeries)series.InternalSeries).BarWidth);

            series.Items.RemoveAt(0);
            // One item is left. With no step to measure, the step becomes 1, so the widths halve
            // to 1 and 0.5.
            series.Items.RemoveAt(0);
            series.Items.RemoveAt(0);
            Render(series);
            Assert.Equal(width / 2, ((PrivotecVolumeSeries)series.InternalSeries).BarWidth);
        }
    }
}
