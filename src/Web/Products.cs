/*
 * Defines a client-side product entity. Its scalar setters validate the value and raise change
 * notifications only when the new value differs from the stored one. The Categories reference is
 * kept in step with the category side. Setting it removes the product from the old category's
 * Products collection, adds it to the new one, and copies the new key into CategoryID. Clearing it
 * sets CategoryID to null. The reference is built on first use and matched through
 * FilterCategories, which compares keys. GetIdentity returns ProductID, so products are told apart
 * by key alone.
 */
namespace HelloRIAServices.Web {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.Windows.Ria.Data;


    /// <summary>
    /// The 'Products' domain object class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1812:AvoidUninstantiatedInternalClasses", Justification="This class is instantiated by WCF RIA Services")]
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HelloRIAServices.Web")]
    public sealed class Products : Entity {
        
        /// <summary>
        /// Stays null until the Categories getter first runs, and the setter relies on that getter
        /// to create it.
        /// </summary>
        private EntityRef<Categories> _categories;
        
        /// <summary>
        /// Foreign key to a category. Null means the product belongs to no category, which is
        /// different from a category whose key is 0.
        /// </summary>
        private int? _categoryID;
        
        private bool _discontinued;
        
        /// <summary>
        /// Key field, also returned by GetIdentity.
        /// </summary>
        private int _productID;
        
        private string _productName;
        
        private string _quantityPerUnit;
        
        /// <summary>
        /// The nullable numeric fields keep null apart from 0, so moving between them counts as a
        /// change in their setters.
        /// </summary>
        private short? _reorderLevel;
        
        private int? _supplierID;
        
        private decimal? _unitPrice;
        
        private short? _unitsInStock;
        
        private short? _unitsOnOrder;
        

        /// <summary>
        /// Gets or sets the 'Categories' value.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="This property will be used once ASP.NET AJAX client support is added for Linq To Entities.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="If the entity is being deserialized or AttachAsOriginal was called, the child is loaded which means the entity is not null.")]
        [AssociationAttribute("Categories_Products", "CategoryID", "CategoryID", IsForeignKey=true)]
        public Categories Categories {
            get {
                if ((this._categories == null)) {
                    // Built once with FilterCategories, which decides which category matches this
                    // product.
                    this._categories = new EntityRef<Categories>(this, "Categories", this.FilterCategories);
                }
                // Returns whatever the reference currently holds, which may be null.
                return this._categories.Entity;
            }
            set {
                // Reading through the getter rather than the field also creates _categories when
                // it is still null, so the assignment to its Entity further down cannot hit a null
                // reference.
                Categories previous = this.Categories;
                // Reference comparison: assigning the category that is already set does nothing.
                if ((previous != value)) {
                    if ((previous != null)) {
                        // Removing the product from the old category first keeps it from being
                        // listed under two categories.
                        previous.Products.Remove(this);
                    }
                    this._categories.Entity = value;
                    if ((value != null)) {
                        // For example, moving a product from category 1 to category 4 removes it
                        // from category 1's Products, stores category 4, adds the product to
                        // category 4's Products, and sets CategoryID to 4.
                        value.Products.Add(this);
                        // Copying the key keeps CategoryID equal to the referenced category's key,
                        // which is what both filters compare.
                        this.CategoryID = value.CategoryID;
                    }
                    else {
                        // Clearing the reference sets the foreign key to null rather than 0, so
                        // the product then matches no category.
                        this.CategoryID = default(int?);
                    }
                }
            }
        }
        
        [DataMemberAttribute()]
        public Nullable<int> CategoryID {
            get {
                return this._categoryID;
            }
            set {
                // This is a change if the values differ or only one side is null, so moving between
                // null and 0 still counts as a change.
                if ((this._categoryID != value)) {
                    // Validation runs before the changing event and the assignment, so a value
                    // rejected by a throw leaves the field unchanged.
                    this.ValidateProperty("CategoryID", value);
                    this.RaiseDataMemberChanging("CategoryID");
                    this._categoryID = value;
                    this.RaiseDataMemberChanged("CategoryID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool Discontinued {
            get {
                return this._discontinued;
            }
            set {
                // Assigning the current flag again raises nothing.
                if ((this._discontinued != value)) {
                    this.ValidateProperty("Discontinued", value);
                    this.RaiseDataMemberChanging("Discontinued");
                    this._discontinued = value;
                    this.RaiseDataMemberChanged("Discontinued");
                }
            }
        }
        
        [DataMemberAttribute()]
        [KeyAttribute()]
        public int ProductID {
            get {
                return this._productID;
            }
            set {
                // Changing the key also changes the value that GetIdentity returns.
                if ((this._productID != value)) {
                    this.ValidateProperty("ProductID", value);
                    this.RaiseDataMemberChanging("ProductID");
                    this._productID = value;
                    this.RaiseDataMemberChanged("ProductID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string ProductName {
            get {
                return this._productName;
            }
            set {
                // String inequality compares contents, not instances.
                if ((this._productName != value)) {
                    this.ValidateProperty("ProductName", value);
                    this.RaiseDataMemberChanging("ProductName");
                    this._productName = value;
                    this.RaiseDataMemberChanged("ProductName");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string QuantityPerUnit {
            get {
                return this._quantityPerUnit;
            }
            set {
                if ((this._quantityPerUnit != value)) {
                    this.ValidateProperty("QuantityPerUnit", value);
                    this.RaiseDataMemberChanging("QuantityPerUnit");
                    this._quantityPerUnit = value;
                    this.RaiseDataMemberChanged("QuantityPerUnit");
                }
            }
        }
        
        [DataMemberAttribute()]
        public Nullable<short> ReorderLevel {
            get {
                return this._reorderLevel;
            }
            set {
                // Lifted comparison: null and 0 differ, while equal non-null values raise nothing.
                if ((this._reorderLevel != value)) {
                    this.ValidateProperty("ReorderLevel", value);
                    this.RaiseDataMemberChanging("ReorderLevel");
                    this._reorderLevel = value;
                    this.RaiseDataMemberChanged("ReorderLevel");
                }
            }
        }
        
        [DataMemberAttribute()]
        public Nullable<int> SupplierID {
            get {
                return this._supplierID;
            }
            set {
                if ((this._supplierID != value)) {
                    this.ValidateProperty("SupplierID", value);
                    this.RaiseDataMemberChanging("SupplierID");
                    this._supplierID = value;
                    this.RaiseDataMemberChanged("SupplierID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public Nullable<decimal> UnitPrice {
            get {
                return this._unitPrice;
            }
            set {
                // Decimal equality ignores scale, so assigning 1.00 over a stored 1.0 is not
                // treated as a change and the stored 1.0 is kept.
                if ((this._unitPrice != value)) {
                    this.ValidateProperty("UnitPrice", value);
                    this.RaiseDataMemberChanging("UnitPrice");
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }
        
        [DataMemberAttribute()]
        public Nullable<short> UnitsInStock {
            get {
                return this._unitsInStock;
            }
            set {
                // Same lifted comparison as the other nullable fields: only a different value or a
                // change to or from null counts.
                if ((this._unitsInStock != value)) {
                    this.ValidateProperty("UnitsInStock", value);
                    this.RaiseDataMemberChanging("UnitsInStock");
                    this._unitsInStock = value;
                    this.RaiseDataMemberChanged("UnitsInStock");
                }
            }
        }
        
        [DataMemberAttribute()]
        public Nullable<short> UnitsOnOrder {
            get {
                return this._unitsOnOrder;
            }
            set {
                if ((this._unitsOnOrder != value)) {
                    this.ValidateProperty("UnitsOnOrder", value);
                    this.RaiseDataMemberChanging("UnitsOnOrder");
                    this._unitsOnOrder = value;
                    this.RaiseDataMemberChanged("UnitsOnOrder");
                }
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="The entity cannot be null otherwise this filter would not be called.")]
        private bool FilterCategories(Categories entity) {
            // Lifted comparison of int with int?. A product with CategoryID 2 matches the category
            // whose CategoryID is 2, and a product with a null CategoryID matches no category.
            return (entity.CategoryID == this.CategoryID);
        }
        
        /// <summary>
        /// Computes the value of the entity's unique correlation identity, which is used in determining whether two
        /// different entity instances equate to the same logical entity.  This is a unique identity within the scope
        /// of the entity's type, not the global scope.
        /// </summary>
        public override object GetIdentity() {
            // Reads the field directly and boxes the int.
            return this._productID;
        }
    }
}
