/*
 * Runs each test on a fresh NorthwindDomainContext that points at the service URI of the shared
 * Server fixture, loads categories or products through it, and asserts on the client-side entity
 * lists. The tests cover how loads fill the context, how a composed query narrows a load, how a
 * reload treats an entity already loaded, and how the association between product and category
 * stays in step with CategoryID.
 */
namespace HelloRIAServices.Tests {
    using System.Linq;
    using HelloRIAServices.Web;
    using Xunit;

    [Collection("Server")]
    public sealed class NorthwindDomainContextTests {

        private readonly NorthwindDomainContext context;

        public NorthwindDomainContextTests(Server server) {
            // xUnit makes a new instance for each test, so every test starts with an empty
            // context.
            this.context = new NorthwindDomainContext(server.ServiceUri);
        }

        [Fact]
        public void LoadProductsLoadsEveryProductIntoTheOneList() {
            this.context.LoadProducts();

            // Reading Products twice must give the same object, so every load fills one list.
            Assert.Same(this.context.Products, this.context.Products);
            Assert.Equal(13, this.context.Products.Count());
        }

        [Fact]
        public void AComposedQueryNarrowsWhatIsLoaded() {
            // The Where clause travels with the query, so only products 16 and 19 of category 3
            // come back, in that order.
            this.context.LoadProducts(NorthwindDomainContext.ProductsQuery.Where(p => p.CategoryID == 3), null);
            Assert.Equal(new[] { 16, 19 }, this.context.Products.Select(p => p.ProductID));

            // Without this Clear the second load would add to the products kept from the first.
            this.context.Products.Clear();
            // Sorting by price, highest first, and taking two gives products 9 and 17, in that
            // order.
            this.context.LoadProducts(NorthwindDomainContext.ProductsQuery.OrderByDescending(p => p.UnitPrice).Take(2), null);
            Assert.Equal(new[] { 9, 17 }, this.context.Products.Select(p => p.ProductID));
        }

        [Fact]
        public void ALoadedEntityKeepsItsEntryAndItsLocalValues() {
            this.context.LoadProductsByCategory(1);
            Products chai = this.context.Products.First();
            chai.ProductName = "Masala Chai";

            // Product 1 is already held, so the full reload must merge by key and not replace it.
            this.context.LoadProducts();

            Assert.Equal(13, this.context.Products.Count());
            Assert.Same(chai, this.context.Products.Single(p => p.ProductID == 1));
            Assert.Equal("Masala Chai", chai.ProductName);
        }

        [Fact]
        public void AssociationsFollowAndSetTheCategoryID() {
            this.context.LoadCategories();
            this.context.LoadProducts();
            Categories beverages = this.context.Categories.Single(c => c.CategoryID == 1);
            Categories condiments = this.context.Categories.Single(c => c.CategoryID == 2);
            Products chai = this.context.Products.Single(p => p.ProductID == 1);
            Assert.Equal(new[] { 1, 2 }, beverages.Products.Select(p => p.ProductID));
            Assert.Same(beverages, chai.Categories);

            // Setting the reference has to update the key and move the product between both
            // categories' collections.
            chai.Categories = condiments;
            Assert.Equal(2, chai.CategoryID);
            Assert.Equal(new[] { 2 }, beverages.Products.Select(p => p.ProductID));
            Assert.Equal(new[] { 1, 3, 4 }, condiments.Products.Select(p => p.ProductID));

            // Adding from the collection side must set the reference and the key in reverse.
            beverages.Products.Add(chai);
            Assert.Equal(1, chai.CategoryID);
            Assert.Same(beverages, chai.Categories);
            Assert.DoesNotContain(chai, condiments.Products);

            // Clearing the reference empties CategoryID and takes the product out of every
            // category.
            chai.Categories = null;
            Assert.Null(chai.CategoryID);
            Assert.DoesNotContain(this.context.Categories, c => c.Products.Contains(chai));
        }
    }
}
