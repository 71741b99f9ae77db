/*
 * Defines a client-side category entity. Its setters validate the value and raise change
 * notifications only when the new value differs from the stored one. Its products are exposed as a
 * collection that is built on first use and tied to Products through three callbacks. The filter
 * decides membership by comparing each product's foreign key with this category's key. The attach
 * and detach callbacks set or clear the product's Categories reference, and that setter keeps the
 * product's CategoryID in step. GetIdentity returns the key, so category instances are matched by
 * CategoryID alone.
 */
namespace HelloRIAServices.Web {
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.Windows.Ria.Data;


    /// <summary>
    /// The 'Categories' domain object class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1812:AvoidUninstantiatedInternalClasses", Justification="This class is instantiated by WCF RIA Services")]
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HelloRIAServices.Web")]
    public sealed class Categories : Entity {
        
        /// <summary>
        /// Backing field for the key, which GetIdentity also returns.
        /// </summary>
        private int _categoryID;
        
        private string _categoryName;
        
        private string _description;
        
        /// <summary>
        /// The setter compares this array by reference. Assigning a different array with the same
        /// bytes counts as a change, and editing the current array in place raises no notification.
        /// </summary>
        private byte[] _picture;
        
        /// <summary>
        /// Stays null until the Products getter first runs.
        /// </summary>
        private EntityCollection<Products> _products;
        
        [DataMemberAttribute()]
        [KeyAttribute()]
        public int CategoryID {
            get {
                return this._categoryID;
            }
            set {
                // Assigning the current value does nothing, so no validation runs and no events
                // are raised.
                if ((this._categoryID != value)) {
                    // Validation runs before the changing event and the assignment, so a value
                    // rejected by a throw leaves the field and events untouched.
                    this.ValidateProperty("CategoryID", value);
                    this.RaiseDataMemberChanging("CategoryID");
                    this._categoryID = value;
                    this.RaiseDataMemberChanged("CategoryID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string CategoryName {
            get {
                return this._categoryName;
            }
            set {
                // String inequality compares contents, so assigning an equal string held in a
                // different instance is not a change.
                if ((this._categoryName != value)) {
                    this.ValidateProperty("CategoryName", value);
                    this.RaiseDataMemberChanging("CategoryName");
                    this._categoryName = value;
                    this.RaiseDataMemberChanged("CategoryName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Description' value.
        /// </summary>
        [DataMemberAttribute()]
        public string Description {
            get {
                return this._description;
            }
            set {
                if ((this._description != value)) {
                    this.ValidateProperty("Description", value);
                    this.RaiseDataMemberChanging("Description");
                    this._description = value;
                    this.RaiseDataMemberChanged("Description");
                }
            }
        }
        
        [DataMemberAttribute()]
        public byte[] Picture {
            get {
                return this._picture;
            }
            set {
                // Reference comparison: an array with identical contents still counts as a new
                // value.
                if ((this._picture != value)) {
                    this.ValidateProperty("Picture", value);
                    this.RaiseDataMemberChanging("Picture");
                    this._picture = value;
                    this.RaiseDataMemberChanged("Picture");
                }
            }
        }


        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="This property will be used once ASP.NET AJAX client support is added for Linq To Entities.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification="This is an appropriate nesting of generic types")]
        [AssociationAttribute("Categories_Products", "CategoryID", "CategoryID")]
        public EntityCollection<Products> Products {
            get {
                if ((this._products == null)) {
                    // Created once and reused after that. The three callbacks let the collection
                    // test membership and update the product's side of the link when products are
                    // added or removed.
                    this._products = new EntityCollection<Products>(this, "Products", this.FilterProducts, this.AttachProducts, this.DetachProducts);
                }
                return this._products;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="If the collection is accessed then the parent is new and the FK is not nullable, the child cannot be null.")]
        private void AttachProducts(Products entity) {
            // Assigning the reference runs the product's Categories setter. That setter also
            // copies this category's CategoryID into the product, so the product then passes
            // FilterProducts.
            entity.Categories = this;
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="If the collection is accessed then the child is loaded which means the entity is not null.")]
        private void DetachProducts(Products entity) {
            // Clearing the reference makes the product's setter set its CategoryID to null, so the
            // product no longer passes FilterProducts.
            entity.Categories = null;
        }
        
        private bool FilterProducts(Products entity) {
            // Membership follows the foreign key. A product whose CategoryID is null never
            // belongs, even to a category with ID 0: a null CategoryID equals no key.
            return (entity.CategoryID == this.CategoryID);
        }
        
        /// <summary>
        /// Computes the value of the entity's unique correlation identity, which is used in determining whether two
        /// different entity instances equate to the same logical entity.  This is a unique identity within the scope
        /// of the entity's type, not the global scope.
        /// </summary>
        public override object GetIdentity() {
            // Reads the field directly and boxes the int. If CategoryID changes, the identity
            // changes with it.
            return this._categoryID;
        }
    }
}
