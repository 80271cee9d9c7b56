/*
 * Turns one delimited string into a set of draggable dock panels, each holding one chart. Records
 * are separated by '§'. Each record has five '£' fields, read in order as title, series types,
 * series labels, X-axis labels and values. Every field is split further on 'µ', and each value
 * group is split again on '¤'. One series is built for each type entry. The number of types
 * decides how values are grouped into series and how X labels are matched to points.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Linq;
using Visifire.Charts;
using Visifire.Commons;
using Blacklight.Silverlight.Controls;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;

namespace BlackLight
{
    public partial class Page : UserControl
    {
        public Page(string PoshCharts)
        {
            InitializeComponent();

            foreach (string PoshCht in PoshCharts.Split('§'))
            {
                // Empty records, such as the piece after a trailing '§', are skipped.
                if (PoshCht != "")
                {
                    Chart PSchart = new Chart();

                    // A record with fewer than five '£' fields throws IndexOutOfRangeException
                    // here.
                    string PoshTitl = PoshCht.Split('£')[0];
                    string PoshType = PoshCht.Split('£')[1];
                    string PoshSrLb = PoshCht.Split('£')[2];
                    string PoshXLab = PoshCht.Split('£')[3];
                    string PoshValu = PoshCht.Split('£')[4];

                    // The last 'µ' piece is not counted, so the type list is expected to end with
                    // 'µ'. For example, "LineµBarµ" splits into three pieces and gives two series.
                    int PoshTCnt = PoshType.Split('µ').Count()-1;

                    // The title field is header µ X title µ Y title. An empty axis title adds no
                    // axis, so the chart keeps its default axis.
                    if (PoshTitl.Split('µ')[1] != "")
                    {
                        Axis PoshTLbX = new Axis();
                        PoshTLbX.Title = PoshTitl.Split('µ')[1];
                        PSchart.AxesX.Add(PoshTLbX);
                    }
                    if (PoshTitl.Split('µ')[2] != "")
                    {
                        Axis PoshTLbY = new Axis();
                        PoshTLbY.Title = PoshTitl.Split('µ')[2];
                        PSchart.AxesY.Add(PoshTLbY);
                    }

                    for (int PoTypCnt = 0; PoTypCnt < PoshTCnt; PoTypCnt++)
                    {
                        DataSeries dataSeries1 = new DataSeries();

                        // A type name not matched below leaves RenderAs at the chart library's
                        // default.
                        string PoshTyp = PoshType.Split('µ')[PoTypCnt];

                        switch (PoshTyp)
                        {
                            case "Area":
                                dataSeries1.RenderAs = RenderAs.Area;
                                break;
                            case "Bar":
                                dataSeries1.RenderAs = RenderAs.Bar;
                                break;
                            case "Bubble":
                                dataSeries1.RenderAs = RenderAs.Bubble;
                                break;
                            case "Column":
                                dataSeries1.RenderAs = RenderAs.Column;
                                break;
                            case "Doughnut":
                                dataSeries1.RenderAs = RenderAs.Doughnut;
                                break;
                            case "Line":
                                dataSeries1.RenderAs = RenderAs.Line;
                                break;
                            case "Pie":
                                dataSeries1.RenderAs = RenderAs.Pie;
                                break;
                            case "Point":
                                dataSeries1.RenderAs = RenderAs.Point;
                                break;
                            case "StackedArea":
                                dataSeries1.RenderAs = RenderAs.StackedArea;
                                break;
                            case "StackedBar":
                                dataSeries1.RenderAs = RenderAs.StackedBar;
                                break;
                            case "StackedColumn":
                                dataSeries1.RenderAs = RenderAs.StackedColumn;
                                break;
                        }

                        // Each series takes its name and legend text from the series label at the
                        // same index as its type.
                        dataSeries1.Name = PoshSrLb.Split('µ')[PoTypCnt];
                        dataSeries1.LegendText = PoshSrLb.Split('µ')[PoTypCnt];

                        // Counts the 'µ' value groups. Only the single-series branch uses this
                        // count.
                        int PoshVCnt = PoshValu.Split('µ').Count();
                        int PoshVCntI = 0;

                        // With two or more series, series n reads only value group n. X labels are
                        // taken in order by a running index that counts non-empty values only.
                        if (PoshTCnt >= 2)
                        {
                            foreach (string PoshVal in PoshValu.Split('µ')[PoTypCnt].Split('¤'))
                            {
                                if (PoshVal != "")
                                {
                                    DataPoint dataPoint = new DataPoint();
                                    dataPoint.YValue = Convert.ToDouble(PoshVal);
                                    dataPoint.AxisXLabel = PoshXLab.Split('µ')[PoshVCntI];
                                    dataSeries1.DataPoints.Add(dataPoint);
                                    PoshVCntI++;
                                }
                            }
                            PSchart.Series.Add(dataSeries1);
                        }


                        // With one series, all value groups feed it. Every value in group k gets X
                        // label k, so "3¤4µ5" with labels "AµB" gives points 3/A, 4/A and 5/B.
                        if (PoshTCnt < 2)
                        {
                            for (int PoshVCnt1 = 0; PoshVCnt1 < PoshVCnt; PoshVCnt1++)
                            {
                                foreach (string PoshVal in PoshValu.Split('µ')[PoshVCnt1].Split('¤'))
                                {
                                    if (PoshVal != "")
                                    {
                                        DataPoint dataPoint = new DataPoint();
                                        dataPoint.YValue = Convert.ToDouble(PoshVal);
                                        dataPoint.AxisXLabel = PoshXLab.Split('µ')[PoshVCnt1];
                                        dataSeries1.DataPoints.Add(dataPoint);
                                    }
                                }
                            }

                            PSchart.Series.Add(dataSeries1);
                        }                        
                    }

                    PSchart.MinHeight = 80;

                    // The header is the first 'µ' part of the title field. Panels are added in
                    // record order.
                    BlackLightHost.AddPanel(new DragDockPanel { 
                        MinHeight       = 80,
                        Margin          = new Thickness(15),
                        Header          = PoshTitl.Split('µ')[0],
                        Content         = PSchart
                    });
                }
            }     
        }
    }
}
