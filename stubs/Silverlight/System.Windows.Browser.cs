// Stand-in for the browser plug-in runtime (a host), System.Windows.Browser: there is no browser, so the page's window
// writes the scripts it is given to standard error.
namespace System.Windows.Browser {
    using System;

    /// <summary>
    /// The page that holds the app.
    /// </summary>
    public static class HtmlPage {

        private static readonly HtmlWindow window = new HtmlWindow();

        /// <summary>Gets the page's window.</summary>
        public static HtmlWindow Window {
            get {
                return window;
            }
        }
    }

    /// <summary>
    /// The page's window.
    /// </summary>
    public sealed class HtmlWindow {

        /// <summary>
        /// Writes the script to standard error, where a browser would run it.
        /// </summary>
        public object Eval(string code) {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
