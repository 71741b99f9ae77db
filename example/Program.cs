namespace HelloRIAServices.Example {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using HelloRIAServices.Web;

    /// <summary>
    /// Does the plug-in's part for the client: Example PAGE-ADDRESS CATEGORY-NAME.
    /// </summary>
    public static class Program {

        /// <summary>
        /// Starts the app at the page's address, shows its categories, picks the named one and shows its products.
        /// </summary>
        public static void Main(string[] args) {
            App app = new App();
            app.Start(new Uri(args[0]));
            MainPage page = app.RootVisual as MainPage;
            if (page == null) {
                return;
            }
            ComboBox categories = (ComboBox)page.FindName("cmbCategories");
            foreach (Categories category in categories.ItemsSource) {
                Console.WriteLine("{0}\t{1}", category.CategoryID, category.CategoryName);
            }
            // Picked as a user would, through the dispatcher.
            Deployment.Current.Dispatcher.Run(delegate {
                categories.SelectedItem = categories.ItemsSource.Cast<Categories>().First(c => c.CategoryName == args[1]);
            });
            Console.WriteLine();
            foreach (Products product in ((DataGrid)page.FindName("grdProducts")).ItemsSource) {
                Console.WriteLine("{0}\t{1}\t{2}\t{3}", product.ProductID, product.ProductName, product.CategoryID, product.UnitPrice);
            }
            app.Stop();
        }
    }
}
