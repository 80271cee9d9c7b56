// Stand-in for the Visifire chart library: plain models of the members that src/ calls; nothing is drawn.
using System.Collections.Generic;
using System.Windows.Controls;
using Visifire.Commons;

namespace Visifire.Commons
{
    public class VisifireControl : Control
    {
    }
}

namespace Visifire.Charts
{
    public enum RenderAs
    {
        Column, Line, Pie, Bar, Area, Doughnut, StackedColumn, StackedBar, StackedArea, Bubble, Point
    }

    public class Chart : VisifireControl
    {
        public List<Axis> AxesX { get; } = new List<Axis>();
        public List<Axis> AxesY { get; } = new List<Axis>();
        public List<DataSeries> Series { get; } = new List<DataSeries>();
    }

    public class Axis
    {
        public string Title { get; set; }
    }

    public class DataSeries
    {
        public RenderAs RenderAs { get; set; } = RenderAs.Column;
        public string Name { get; set; }
        public string LegendText { get; set; }
        public List<DataPoint> DataPoints { get; } = new List<DataPoint>();
    }

    public class DataPoint
    {
        public double YValue { get; set; }
        public string AxisXLabel { get; set; }
    }
}
