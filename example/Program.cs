/*
 * Builds thirty made-up K-lines and feeds them into several wrapper series: candles, a five-point
 * moving average of the closes, the nine-turn count, price gaps, high/low marks and volume. It
 * then exports two plots as SVG files into the folder given as the first argument, or "out" when
 * there is none, and prints each file's path. The same CandleItem object is shared by the candle,
 * gap and high/low wrappers. The price series go into one plot; volume goes into its own plot.
 */
using System;
using System.IO;
using Avalonia.Media;
using OxyPlot;
using OxyPlot.Avalonia;
using OxyPlot.Axes;
using OxyPlot.Series;
using Wrapper = OxyPlot.Avalonia.Series;

// Thirty K-lines: rising to an up gap at 8, zigzagging up to a down gap at 20, then drifting down.
var dir = args.Length > 0 ? args[0] : "out";
// Does nothing if the folder already exists.
Directory.CreateDirectory(dir);
var candles = new CandleSeries { PositiveHollow = false, EqualColor = Colors.Gray, CandleWidth = 0.6 };
var average = new TrendSeries { Color = Colors.Orange };
var zhuan9 = new Zhuan9Series { Brush = Brushes.Purple };
var gaps = new KLineGapDataSeries { GapCount = 2, Foreground = Brushes.Blue, RectForeground = new SolidColorBrush(Color.FromArgb(50, 0, 0, 255)) };
var highLow = new KLineHighLowDataSeries { Foreground = Brushes.Black };
var volume = new ThinVolumeSeries();
var closes = new double[30];
for (int i = 0; i < 30; i++)
{
    // Traced: for i=7, open is 12.1 and high is 12.55; for i=8, open is 13 and low is 12.8, which
    // leaves the up gap. For i=19, low is 14.7; for i=20, high is 14.5, which leaves the down gap.
    var open = i < 8 ? 10 + 0.3 * i : i < 20 ? 13 + 0.2 * (i - 8) : 14 - 0.05 * (i - 20);
    var close = i < 8 ? open + 0.25 : open + (i % 2 == 0 ? 0.3 : -0.3);
    var candle = new CandleItem { X = i, Open = open, Close = close, High = Math.Max(open, close) + 0.2, Low = Math.Min(open, close) - 0.2 };
    foreach (var series in new Wrapper[] { candles, gaps, highLow })
    {
        series.Items.Add(candle);
    }

    closes[i] = close;
    // The average needs five closes, so its first point is at X=4. That point is the mean of
    // closes 0 to 4.
    if (i >= 4)
    {
        average.Items.Add(new TrendItem { X = i, Y = (closes[i] + closes[i - 1] + closes[i - 2] + closes[i - 3] + closes[i - 4]) / 5 });
    }

    zhuan9.Items.Add(new TrendItem { X = i, Y = close });
    // The last two arguments are the buy and sell volumes. They run from 200 and 40 at i=0 to 84
    // and 60 at i=29.
    volume.Items.Add(new OhlcvItem(i, open, candle.High, candle.Low, close, 200 - 4 * i, 40 + 10 * (i % 3)));
}

Write("kline.svg", candles, average, zhuan9, gaps, highLow);
Write("volume.svg", volume);

void Write(string name, params Wrapper[] series)
{
    var model = new PlotModel { Title = name };
    model.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom });
    model.Axes.Add(new LinearAxis { Position = AxisPosition.Left, MinimumPadding = 0.05, MaximumPadding = 0.05 });
    foreach (var s in series)
    {
        // CreateModel copies the wrapper's settings and items into its model series, which is then
        // added to the plot.
        model.Series.Add(s.CreateModel());
    }

    var path = Path.Combine(dir, name);
    File.WriteAllText(path, new SvgExporter { Width = 900, Height = 500 }.ExportToString(model));
    Console.WriteLine(path);
}
