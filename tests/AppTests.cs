/*
 * End-to-end tests that start the real App against the shared Server and read its page's controls.
 * Start runs startup through the dispatcher and returns the root page, and Pick selects a category
 * as a user would and returns the grid's product IDs afterwards. The failure test points the app
 * at a port from Server.FreePort and captures standard error, where the page's window writes the
 * scripts it is given.
 */
namespace HelloRIAServices.Tests {
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using HelloRIAServices.Web;
    using Xunit;

    [Collection("Server")]
    public sealed class AppTests {

        private readonly Server server;

        public AppTests(Server server) {
            this.server = server;
        }

        [Fact]
        public void StartFillsTheComboBoxWithEveryCategory() {
            ComboBox categories = (ComboBox)Start(this.server.Address).FindName("cmbCategories");

            Assert.Equal(Enumerable.Range(1, 8), categories.ItemsSource.Cast<Categories>().Select(c => c.CategoryID));
            Assert.Equal("Beverages", categories.ItemsSource.Cast<Categories>().First().CategoryName);
        }

        [Fact]
        public void PickingACategoryShowsExactlyItsProducts() {
            MainPage page = Start(this.server.Address);

            // Exact arrays in sequence: each pick replaces the grid's items rather than adding to
            // them, and category 8 has no products.
            Assert.Equal(new[] { 1, 2 }, Pick(page, 1));
            Assert.Equal(new[] { 3, 4 }, Pick(page, 2));
            Assert.Empty(Pick(page, 8));
        }

        [Fact]
        public void AnUnreachableServiceIsHandledAndReportedToThePage() {
            App app = new App();
            ApplicationUnhandledExceptionEventArgs error = null;
            app.UnhandledException += (sender, e) => error = e;
            TextWriter standardError = Console.Error;
            StringWriter page = new StringWriter();
            // Standard error is restored in finally, so a failed start doesn't leave it captured
            // for other tests.
            Console.SetError(page);
            try {
                app.Start(new Uri("http://127.0.0.1:" + Server.FreePort() + "/"));
            }
            finally {
                Console.SetError(standardError);
            }

            Assert.True(error.Handled);
            string report = page.ToString().TrimEnd();
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application " + error.ExceptionObject.Message, report);
            // The whole script must stay on one line, so the message may carry no raw line breaks.
            Assert.DoesNotContain("\n", report);
        }

        private static MainPage Start(Uri address) {
            App app = new App();
            app.Start(address);
            return (MainPage)app.RootVisual;
        }

        private static int[] Pick(MainPage page, int categoryId) {
            ComboBox categories = (ComboBox)page.FindName("cmbCategories");
            // Dispatcher.Run returns only after the selection and all the work it queued have run,
            // so the grid is filled by the time it is read.
            Deployment.Current.Dispatcher.Run(delegate {
                categories.SelectedItem = categories.ItemsSource.Cast<Categories>().Single(c => c.CategoryID == categoryId);
            });
            return ((DataGrid)page.FindName("grdProducts")).ItemsSource.Cast<Products>().Select(p => p.ProductID).ToArray();
        }
    }
}
