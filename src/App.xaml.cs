/*
 * Starts the chart page and reports unhandled errors to the hosting browser page. At startup it
 * reads the "ChartData" init parameter and passes that encoded string to Page, which becomes the
 * root visual. When no debugger is attached, unhandled exceptions are marked handled, and a
 * JavaScript error is then thrown in the browser.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

namespace BlackLight
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string PoshCharts = "";
            // With no startup arguments the empty string is passed on, and Page then builds no
            // panels.
            if (e != null)
            {
                PoshCharts = e.InitParams["ChartData"];
            }
            this.RootVisual = new Page(PoshCharts);
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                e.Handled = true;
                // The report is queued on the dispatcher, so it runs on the UI thread after this
                // handler has returned.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal \n, so the message
                // can sit inside the double-quoted JavaScript string literal built below.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");
                // Any failure while reporting is swallowed, so reporting an error cannot raise
                // another one.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
