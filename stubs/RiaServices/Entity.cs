// Replacement of the RIA Services client (System.Windows.Ria.Data): entities, their lists and container, and the
// associations between them.
namespace System.Windows.Ria.Data {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// The base of the entity types. DataContractSerializer makes entities without running a constructor, so nothing
    /// here may depend on one.
    /// </summary>
    [DataContract]
    public abstract class Entity : INotifyPropertyChanging, INotifyPropertyChanged {

        // The container of the list that a load merged this entity into; associations look for their entities there.
        internal EntityContainer Container;

        /// <summary>Raised before a data member changes.</summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>Raised after a data member changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Computes the identity that tells whether two instances are the same logical entity.
        /// </summary>
        public abstract object GetIdentity();

        /// <summary>
        /// Validates the value against the validation attributes of the property; throws when it is not valid.
        /// </summary>
        protected void ValidateProperty(string propertyName, object value) {
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
        }

        /// <summary>Raises PropertyChanging for the data member.</summary>
        protected void RaiseDataMemberChanging(string propertyName) {
            this.PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>Raises PropertyChanged for the data member.</summary>
        protected void RaiseDataMemberChanged(string propertyName) {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal IEnumerable<T> Loaded<T>(Func<T, bool> filter) where T : Entity {
            return this.Container == null ? Enumerable.Empty<T>() : this.Container.GetEntityList<T>().Where(filter);
        }
    }

    /// <summary>
    /// What may be done to the entities of a list besides loading them.
    /// </summary>
    public enum EntityListOperations {

        /// <summary>Nothing: only loads fill the list.</summary>
        None
    }

    /// <summary>
    /// The entities of one type that loads have brought in.
    /// </summary>
    public abstract class EntityList : IEnumerable {

        internal readonly List<Entity> Entities = new List<Entity>();

        /// <summary>Removes every entity from the list.</summary>
        public void Clear() {
            this.Entities.Clear();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return this.Entities.GetEnumerator();
        }
    }

    /// <summary>
    /// The entities of type T that loads have brought in.
    /// </summary>
    public sealed class EntityList<T> : EntityList, IEnumerable<T> where T : Entity {

        /// <summary>Enumerates the entities.</summary>
        public IEnumerator<T> GetEnumerator() {
            return this.Entities.Cast<T>().GetEnumerator();
        }
    }

    /// <summary>
    /// Holds one entity list for each entity type of a domain context.
    /// </summary>
    public abstract class EntityContainer {

        private readonly Dictionary<Type, EntityList> lists = new Dictionary<Type, EntityList>();

        internal IEnumerable<Type> EntityTypes {
            get {
                return this.lists.Keys;
            }
        }

        /// <summary>Gets the list of T; every call hands back the same list.</summary>
        public EntityList<T> GetEntityList<T>() where T : Entity {
            return (EntityList<T>)this.lists[typeof(T)];
        }

        /// <summary>Creates the list of T.</summary>
        protected void CreateEntityList<T>(EntityListOperations operations) where T : Entity {
            this.lists.Add(typeof(T), new EntityList<T>());
        }

        internal EntityList GetEntityList(Type type) {
            return this.lists[type];
        }
    }

    /// <summary>
    /// The entities on the many side of an association: those loaded that pass the filter, plus those added, less
    /// those removed.
    /// </summary>
    public sealed class EntityCollection<T> : IEnumerable<T> where T : Entity {

        private readonly Entity parent;

        private readonly Func<T, bool> filter;

        private readonly Action<T> attach;

        private readonly Action<T> detach;

        private readonly List<T> added = new List<T>();

        private readonly List<T> removed = new List<T>();

        /// <summary>Creates the collection of the parent's member; attach and detach keep the other side in step.</summary>
        public EntityCollection(Entity parent, string memberName, Func<T, bool> filter, Action<T> attach, Action<T> detach) {
            this.parent = parent;
            this.filter = filter;
            this.attach = attach;
            this.detach = detach;
        }

        /// <summary>Adds the entity, unless it is a member already.</summary>
        public void Add(T entity) {
            // The entity counts as a member before attach runs, so attach's own call back here does nothing.
            if (!this.Contains(entity)) {
                this.removed.Remove(entity);
                this.added.Add(entity);
                this.attach(entity);
            }
        }

        /// <summary>Removes the entity, if it is a member.</summary>
        public void Remove(T entity) {
            // Likewise it stops counting before detach runs.
            if (this.Contains(entity)) {
                this.added.Remove(entity);
                this.removed.Add(entity);
                this.detach(entity);
            }
        }

        /// <summary>Enumerates the members.</summary>
        public IEnumerator<T> GetEnumerator() {
            return this.parent.Loaded(this.filter).Union(this.added).Except(this.removed).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The entity on the one side of an association.
    /// </summary>
    public sealed class EntityRef<T> where T : Entity {

        private readonly Entity parent;

        private readonly Func<T, bool> filter;

        private T entity;

        /// <summary>Creates the reference of the parent's member.</summary>
        public EntityRef(Entity parent, string memberName, Func<T, bool> filter) {
            this.parent = parent;
            this.filter = filter;
        }

        /// <summary>Gets or sets the entity: what was last set, else the first loaded one that passes the filter.</summary>
        public T Entity {
            get {
                return this.entity ?? this.parent.Loaded(this.filter).FirstOrDefault();
            }
            set {
                this.entity = value;
            }
        }
    }
}
