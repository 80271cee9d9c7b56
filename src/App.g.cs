// The half of App that Silverlight's build generates from App.xaml.
namespace BlackLight
{
    public partial class App : System.Windows.Application
    {
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/BlackLight;component/App.xaml", System.UriKind.Relative));
        }
    }
}
