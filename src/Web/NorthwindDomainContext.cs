namespace HelloRIAServices.Web {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Ria.Data;

    /// <summary>
    /// The client-side domain context for the Northwind domain service.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification="This is the convention used for DomainContext types.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification="This follows the guidance recommended by the DomainContext")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="Dispose is exposed through DomainContext.")]
    public sealed class NorthwindDomainContext : DomainContext {

        /// <summary>
        /// Create a new NorthwindDomainContext context.
        /// </summary>
        public NorthwindDomainContext() : 
                this(new System.Windows.Ria.Data.HttpDomainClient(new System.Uri("DataService.axd/HelloRIAServices-Web-NorthwindDomainService/", System.UriKind.RelativeOrAbsolute))) {
        }

        /// <summary>
        /// Create a new NorthwindDomainContext context.
        /// </summary>
        /// <param name="serviceUri">Uri for the service this context represents.</param>
        public NorthwindDomainContext(System.Uri serviceUri) : 
                this(new System.Windows.Ria.Data.HttpDomainClient(serviceUri)) {
        }

        /// <summary>
        /// Create a new NorthwindDomainContext context.
        /// </summary>
        /// <param name="domainClient">DomainClient to be used by the context</param>
        public NorthwindDomainContext(System.Windows.Ria.Data.DomainClient domainClient) : 
                base(domainClient) {
        }

        #region Entity Set Properties

        /// <summary>
        /// Gets the collection of 'Categories' entities fetched by this context.
        /// </summary>
        public EntityList<Categories> Categories {
            get {
                // The list comes from the entity container, which creates one list per entity
                // type, so every call hands back that same list and bindings see later loads.
                return this.Entities.GetEntityList<Categories>();
            }
        }

        /// <summary>
        /// Gets the collection of 'Products' entities fetched by this context.
        /// </summary>
        public EntityList<Products> Products {
            get {
                // Same as Categories: the one Products list held by the container, so clearing it
                // empties what the grid shows.
                return this.Entities.GetEntityList<Products>();
            }
        }

        #endregion

        #region Entity Set Member Queries

        /// <summary>
        /// Gets an empty query over 'Categories' entities, for composing load queries.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="CRUD", Justification="This is the convention used for DomainContext types.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="This property will be used once the user has called Query on a query method that returns an IQueryable<T>.")]
        public static IQueryable<Categories> CategoriesQuery {
            get {
                // A shared, empty starting query. Callers compose Where or OrderBy on it and pass
                // it to a Load method, which sends the composed expression to the service rather
                // than the empty array.
                return _CategoriesQuery;
            }
        }
        
        /// <summary>
        /// Gets an empty query over 'Products' entities, for composing load queries.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="CRUD", Justification="This is the convention used for DomainContext types.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="This property will be used once the user has called Query on a query method that returns an IQueryable<T>.")]
        public static IQueryable<Products> ProductsQuery {
            get {
                // Empty starting query for Products, used the same way as CategoriesQuery.
                return _ProductsQuery;
            }
        }

        #endregion
        
        /// <summary>
        /// Loads 'Categories' entities using the specified query.
        /// </summary>
        [LoadMethodAttribute(typeof(Categories))]
        public void LoadCategories(IQueryable<Categories> query, MergeOption mergeOption, object userState) {
            // "GetCategories" names the operation on the domain service and must match it. The
            // parameters are null because that operation takes none.
            this.Load("GetCategories", null, query, mergeOption, userState);
        }

        /// <summary>
        /// Loads all 'Categories' entities.
        /// </summary>
        [LoadMethodAttribute(typeof(Categories))]
        public void LoadCategories() {
            // KeepCurrentValues means an entity already in the list keeps its local values when a
            // load returns the same identity again.
            this.LoadCategories(null, MergeOption.KeepCurrentValues, null);
        }

        /// <summary>
        /// Loads 'Categories' entities using the specified query.
        /// </summary>
        /// <param name="query">The query to use to retrieve 'Categories' entities.</param>
        /// <param name="userState">An optional user-defined state object passed along with the load.</param>
        [LoadMethodAttribute(typeof(Categories))]
        public void LoadCategories(IQueryable<Categories> query, object userState) {
            // Same load with the default merge option.
            this.LoadCategories(query, MergeOption.KeepCurrentValues, userState);
        }

        /// <summary>
        /// Loads 'Products' entities using the specified query.
        /// </summary>
        [LoadMethodAttribute(typeof(Products))]
        public void LoadProducts(IQueryable<Products> query, MergeOption mergeOption, object userState) {
            // "GetProducts" must match the service operation name; it takes no parameters.
            this.Load("GetProducts", null, query, mergeOption, userState);
        }

        /// <summary>
        /// Loads all 'Products' entities.
        /// </summary>
        [LoadMethodAttribute(typeof(Products))]
        public void LoadProducts() {
            // Loads every product with KeepCurrentValues, adding them to the same Products list
            // the category loads use.
            this.LoadProducts(null, MergeOption.KeepCurrentValues, null);
        }

        /// <summary>
        /// Loads 'Products' entities using the specified query.
        /// </summary>
        /// <param name="query">The query to use to retrieve 'Products' entities.</param>
        /// <param name="userState">An optional user-defined state object passed along with the load.</param>
        [LoadMethodAttribute(typeof(Products))]
        public void LoadProducts(IQueryable<Products> query, object userState) {
            this.LoadProducts(query, MergeOption.KeepCurrentValues, userState);
        }

        /// <summary>
        /// Loads the 'Products' entities of the given category.
        /// </summary>
        /// <param name="categoryId">Method argument.</param>
        /// <param name="query">The query to use to retrieve 'Products' entities.</param>
        /// <param name="mergeOption">Specifies how newly returned entities should be handled</param>
        /// <param name="userState">An optional user-defined state object passed along with the load.</param>
        [LoadMethodAttribute(typeof(Products))]
        public void LoadProductsByCategory(int categoryId, IQueryable<Products> query, MergeOption mergeOption, object userState) {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The key "categoryId" must match the parameter name of the service operation, or the
            // call cannot bind it.
            parameters.Add("categoryId", categoryId);
            // Results merge into the shared Products list. Products left there from an earlier
            // category stay unless the caller clears the list first.
            this.Load("GetProductsByCategory", parameters, query, mergeOption, userState);
        }

        /// <summary>
        /// Loads the 'Products' entities of the given category.
        /// </summary>
        /// <param name="categoryId">Method argument.</param>
        [LoadMethodAttribute(typeof(Products))]
        public void LoadProductsByCategory(int categoryId) {
            // No extra query, default merge option, no user state.
            this.LoadProductsByCategory(categoryId, null, MergeOption.KeepCurrentValues, null);
        }

        /// <summary>
        /// Loads the 'Products' entities of the given category.
        /// </summary>
        /// <param name="categoryId">Method argument.</param>
        /// <param name="userState">An optional user-defined state object passed along with the load.</param>
        /// <param name="query">The query to use to retrieve 'Products' entities.</param>
        [LoadMethodAttribute(typeof(Products))]
        public void LoadProductsByCategory(int categoryId, IQueryable<Products> query, object userState) {
            // Same as above with the default merge option.
            this.LoadProductsByCategory(categoryId, query, MergeOption.KeepCurrentValues, userState);
        }
        
        /// <summary>
        /// Creates the entity container that holds the entity lists of this context.
        /// </summary>
        protected override EntityContainer CreateEntityContainer() {
            // The base class calls this to build its container; an entity type gets a list only if
            // the container creates one.
            return new NorthwindDomainContextEntityContainer();
        }
        
        #region Private helpers

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Linq.Queryable.AsQueryable<System.String>(System.Collections.Generic.IEnumerable`1<!!0>)", Justification="Through the T4 template we guarantee that the static type names are valid.")]
        private static readonly IQueryable<Categories> _CategoriesQuery = new Categories[0].AsQueryable<Categories>();

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Linq.Queryable.AsQueryable<System.String>(System.Collections.Generic.IEnumerable`1<!!0>)", Justification="Through the T4 template we guarantee that the static type names are valid.")]
        private static readonly IQueryable<Products> _ProductsQuery = new Products[0].AsQueryable<Products>();

        #endregion

        /// <summary>
        /// The entity container for NorthwindDomainContext.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        internal sealed class NorthwindDomainContextEntityContainer : EntityContainer {
            
            public NorthwindDomainContextEntityContainer() {
                // EntityListOperations.None permits no add, edit or delete operations on these
                // lists, so they only hold what loads bring in.
                this.CreateEntityList<Categories>(EntityListOperations.None);
                this.CreateEntityList<Products>(EntityListOperations.None);
            }
        }
    }
}
