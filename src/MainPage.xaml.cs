using System.Windows;
using System.Windows.Controls;
using HelloRIAServices.Web;

namespace HelloRIAServices
{
    public partial class MainPage : UserControl
    {
        private NorthwindDomainContext context = null;

        public MainPage()
        {
            this.InitializeComponent();

            // explicit construction of context
            context = new NorthwindDomainContext();

            // Both controls bind to the context's own entity lists, so later loads fill them
            // without setting ItemsSource again.
            cmbCategories.ItemsSource = context.Categories;

            grdProducts.ItemsSource = context.Products;

            // The load is asynchronous; the combo box fills only when the results arrive.
            context.LoadCategories();
        }

        // A category has been selected, so load the products.
        private void cmbCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Categories category = (e.AddedItems[0] as Categories);

            int categoryId = category.CategoryID;

            // Remove the products of the previously selected category.
            context.Entities.GetEntityList<Products>().Clear();

            // Also asynchronous; the grid shows the new products as they are merged into the
            // cleared list.
            context.LoadProductsByCategory(categoryId);
         }
    }
}
