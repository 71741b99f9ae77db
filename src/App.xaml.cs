/*
 * Wires the startup, exit and unhandled-exception handlers before loading the XAML, and shows
 * MainPage as the root visual at startup. When no debugger is attached, an unhandled exception is
 * marked handled and reported to the hosting page as a script error.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace HelloRIAServices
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
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }
        private void Application_UnhandledException(object sender,
           ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, the exception stays unhandled so that it reaches the
            // debugger.
            if (!System.Diagnostics.Debugger.IsAttached)
            {

                e.Handled = true;
                // The report is queued on the dispatcher instead of running inside the handler.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and line breaks become a literal \n, so the text
                // can sit inside the double-quoted script string below.
                errorMsg = errorMsg.Replace('"', '\'').Replace(Environment.NewLine, "\\n");

                // The message and stack trace are thrown as a JavaScript Error in the page. Any
                // failure while doing this is ignored by the empty catch.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
