// Stand-in for the Blacklight controls: the panels hold what they are given; nothing is drawn or dragged.
using System.Windows.Controls;

namespace Blacklight.Silverlight.Controls
{
    public class DragDockPanelHost : Panel
    {
        public void AddPanel(DragDockPanel panel)
        {
            Children.Add(panel);
        }
    }

    public class DragDockPanel : ContentControl
    {
        public object Header { get; set; }
    }
}
