// Stand-in for the Silverlight browser plug-in: starts BlackLight.App with the host page's initParams, given
// as the one argument ("key=value,key=value"), and prints RootVisual as text in place of drawing it.
using System;
using System.Linq;
using System.Windows;
using Blacklight.Silverlight.Controls;
using Visifire.Charts;

var initParams = (args.Length > 0 ? args[0] : "").Split(',', StringSplitOptions.RemoveEmptyEntries)
    .Select(pair => pair.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair.Length > 1 ? pair[1] : "");
var app = new BlackLight.App();
app.Start(initParams);

var host = (DragDockPanelHost)(app.RootVisual as FrameworkElement)?.FindName("BlackLightHost");
foreach (DragDockPanel panel in host?.Children ?? new())
{
    var chart = (Chart)panel.Content;
    Console.WriteLine(panel.Header);
    Console.WriteLine("  X axis: " + string.Join(", ", chart.AxesX.Select(axis => axis.Title)));
    Console.WriteLine("  Y axis: " + string.Join(", ", chart.AxesY.Select(axis => axis.Title)));
    foreach (DataSeries series in chart.Series)
    {
        Console.WriteLine($"  {series.LegendText} ({series.RenderAs}): "
            + string.Join(" ", series.DataPoints.Select(point => point.AxisXLabel + "=" + point.YValue)));
    }
}
