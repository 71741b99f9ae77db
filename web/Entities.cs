namespace HelloRIAServices.Web {
    using System;

    /// <summary>
    /// A Northwind category; its properties match the client's data members, so the data contracts match.
    /// </summary>
    public class Categories {

        /// <summary>Gets or sets the key.</summary>
        public int CategoryID { get; set; }

        /// <summary>Gets or sets the name.</summary>
        public string CategoryName { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets the picture.</summary>
        public byte[] Picture { get; set; }
    }

    /// <summary>
    /// A Northwind product; its properties match the client's data members, so the data contracts match.
    /// </summary>
    public class Products {

        /// <summary>Gets or sets the key.</summary>
        public int ProductID { get; set; }

        /// <summary>Gets or sets the name.</summary>
        public string ProductName { get; set; }

        /// <summary>Gets or sets the supplier's key.</summary>
        public Nullable<int> SupplierID { get; set; }

        /// <summary>Gets or sets the category's key.</summary>
        public Nullable<int> CategoryID { get; set; }

        /// <summary>Gets or sets the quantity per unit.</summary>
        public string QuantityPerUnit { get; set; }

        /// <summary>Gets or sets the unit price.</summary>
        public Nullable<decimal> UnitPrice { get; set; }

        /// <summary>Gets or sets the units in stock.</summary>
        public Nullable<short> UnitsInStock { get; set; }

        /// <summary>Gets or sets the units on order.</summary>
        public Nullable<short> UnitsOnOrder { get; set; }

        /// <summary>Gets or sets the reorder level.</summary>
        public Nullable<short> ReorderLevel { get; set; }

        /// <summary>Gets or sets whether the product is discontinued.</summary>
        public bool Discontinued { get; set; }
    }
}
