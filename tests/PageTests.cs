using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using BlackLight;
using Blacklight.Silverlight.Controls;
using Visifire.Charts;
using Xunit;

public class PageTests
{
    private readonly StringWriter hostPageErrors = new StringWriter();

    /// <summary>Starts the application as the plug-in does and gives the panels that Page made.</summary>
    private List<DragDockPanel> Start(string chartData, App app = null)
    {
        // Console.Error is process-wide, so it is redirected before Startup can write to it.
        Console.SetError(hostPageErrors);
        app ??= new App();
        app.Start(new Dictionary<string, string> { ["ChartData"] = chartData });
        var host = (DragDockPanelHost)((FrameworkElement)app.RootVisual)?.FindName("BlackLightHost");
        return host?.Children.Cast<DragDockPanel>().ToList();
    }

    private static string Points(DataSeries series)
    {
        return string.Join(" ", series.DataPoints.Select(point => point.AxisXLabel + "=" + point.YValue));
    }

    [Fact]
    public void StartupHandsChartDataToPageAsRootVisual()
    {
        var app = new App();
        var panels = Start("OneµXµY£Line£S£a£1§TwoµXµY£Line£S£a£1", app);

        Assert.IsType<Page>(app.RootVisual);
        Assert.Equal(new object[] { "One", "Two" }, panels.Select(panel => panel.Header));
    }

    [Fact]
    public void EachChartBecomesAChartInADragDockPanel()
    {
        var panel = Start("SalesµMonthµUnits£LineµStackedBarµ£NorthµSouthµ£a£1µ2").Single();
        var chart = (Chart)panel.Content;

        Assert.Equal((80.0, new Thickness(15), 80.0), (panel.MinHeight, panel.Margin, chart.MinHeight));
        Assert.Equal("Sales", panel.Header);
        Assert.Equal("Month", chart.AxesX.Single().Title);
        Assert.Equal("Units", chart.AxesY.Single().Title);
        Assert.Equal(new[] { "Line North North", "StackedBar South South" },
            chart.Series.Select(series => $"{series.RenderAs} {series.Name} {series.LegendText}"));
    }

    [Fact]
    public void SeveralSeriesTakeOneValueGroupEach()
    {
        // Empty entries are dropped: the group 1¤¤2 gives two points, labelled a and b in order.
        var chart = (Chart)Start("TµXµY£LineµBarµ£NµSµ£aµbµc£1¤¤2µ3¤4¤5").Single().Content;

        Assert.Equal(new[] { "a=1 b=2", "a=3 b=4 c=5" }, chart.Series.Select(Points));
    }

    [Fact]
    public void OneSeriesTakesEveryValueGroupWithItsLabel()
    {
        // One series gives each value group its own label: a gets 1 and 2, b gets only 3.
        var chart = (Chart)Start("TµXµY£Pieµ£S£aµb£1¤2µ¤3").Single().Content;

        Assert.Equal("a=1 a=2 b=3", Points(chart.Series.Single()));
    }

    [Fact]
    public void AnErrorInStartupIsHandledAndThrownInTheHostPage()
    {
        Assert.Null(Start("TµXµY£Lineµ£S£a£1\"x"));

        string script = hostPageErrors.ToString();
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application ", script);
        // The value's double quote appears as an apostrophe, keeping the script's string literal
        // closed.
        Assert.Contains("'1'x'", script);
        Assert.Contains("at BlackLight.Page..ctor", script);
        Assert.EndsWith("\");", script.TrimEnd());
    }

    [Fact]
    public void EmptyTitlesUnlistedTypesAndATrailingSeparatorAddNothing()
    {
        var chart = (Chart)Start("Tµµ£Gaugeµ£S£a£1§").Single().Content;

        Assert.Empty(chart.AxesX);
        Assert.Empty(chart.AxesY);
        // Gauge is not a RenderAs name, so the series keeps the Column default.
        Assert.Equal(RenderAs.Column, chart.Series.Single().RenderAs);
    }
}
