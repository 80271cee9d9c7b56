// The half of Page that Silverlight's build generates from Page.xaml.
namespace BlackLight
{
    public partial class Page : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal Blacklight.Silverlight.Controls.DragDockPanelHost BlackLightHost;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/BlackLight;component/Page.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.BlackLightHost = ((Blacklight.Silverlight.Controls.DragDockPanelHost)(this.FindName("BlackLightHost")));
        }
    }
}
