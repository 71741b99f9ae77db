// Replacement of the RIA Services client (System.Windows.Ria.Data): the domain context and its loads over HTTP.
namespace System.Windows.Ria.Data {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net.Http;
    using System.Runtime.Serialization;
    using System.Windows;

    /// <summary>
    /// How a load treats an entity whose identity is already in the list.
    /// </summary>
    public enum MergeOption {

        /// <summary>The entity in the list stays, with its current values.</summary>
        KeepCurrentValues
    }

    /// <summary>
    /// Marks a method of a domain context that loads entities of the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LoadMethodAttribute : Attribute {

        /// <summary>Marks a load of that entity type.</summary>
        public LoadMethodAttribute(Type entityType) {
            this.EntityType = entityType;
        }

        /// <summary>Gets the entity type that the method loads.</summary>
        public Type EntityType { get; private set; }
    }

    /// <summary>
    /// Brings a domain service's entities to a domain context.
    /// </summary>
    public abstract class DomainClient {

        /// <summary>
        /// Calls the operation with the parameters and hands back its entities, read as the given entity types.
        /// </summary>
        public abstract List<Entity> Query(string operationName, IDictionary<string, object> parameters, IEnumerable<Type> entityTypes);
    }

    /// <summary>
    /// A domain client that calls the domain service over HTTP.
    /// </summary>
    public sealed class HttpDomainClient : DomainClient {

        private static readonly HttpClient http = new HttpClient();

        private readonly Uri serviceUri;

        /// <summary>Creates the client of the service at that address; a relative one is relative to the page.</summary>
        public HttpDomainClient(Uri serviceUri) {
            this.serviceUri = serviceUri;
        }

        /// <summary>
        /// Gets operation?parameter=value from the service; an error status throws with the server's message.
        /// </summary>
        public override List<Entity> Query(string operationName, IDictionary<string, object> parameters, IEnumerable<Type> entityTypes) {
            Uri service = this.serviceUri.IsAbsoluteUri ? this.serviceUri : new Uri(Application.Current.Host.Source, this.serviceUri);
            string query = parameters == null ? string.Empty : "?" + string.Join("&", parameters.Select(
                p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
            using (HttpResponseMessage response = http.Send(new HttpRequestMessage(HttpMethod.Get, new Uri(service, operationName + query)))) {
                Stream body = response.Content.ReadAsStream();
                if (!response.IsSuccessStatusCode) {
                    throw new InvalidOperationException(new StreamReader(body).ReadToEnd());
                }
                // The service writes its entities as object[] with known types of the same contract names.
                return ((object[])new DataContractSerializer(typeof(object[]), entityTypes).ReadObject(body)).Cast<Entity>().ToList();
            }
        }
    }

    /// <summary>
    /// The base of the domain contexts: loads entities through a domain client into an entity container.
    /// </summary>
    public abstract class DomainContext {

        private readonly DomainClient domainClient;

        private EntityContainer entities;

        /// <summary>Creates the context over the domain client.</summary>
        protected DomainContext(DomainClient domainClient) {
            this.domainClient = domainClient;
        }

        /// <summary>Gets the container of the context's entity lists.</summary>
        public EntityContainer Entities {
            get {
                return this.entities ?? (this.entities = this.CreateEntityContainer());
            }
        }

        /// <summary>Creates the container that holds the entity lists of this context.</summary>
        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>
        /// Loads the operation's entities, narrowed by the query when there is one, and merges them into the lists.
        /// </summary>
        protected void Load(string operationName, IDictionary<string, object> parameters, IQueryable query, MergeOption mergeOption, object userState) {
            List<Entity> results = this.domainClient.Query(operationName, parameters, this.Entities.EntityTypes);
            IEnumerable loaded = results;
            if (query != null) {
                // The composed query runs over what the service returned in place of its empty root.
                Entity[] root = (Entity[])Array.CreateInstance(query.ElementType, results.Count);
                results.CopyTo(root);
                loaded = query.Provider.CreateQuery(new RootReplacer(Queryable.AsQueryable((IEnumerable)root)).Visit(query.Expression));
            }
            foreach (Entity entity in loaded) {
                EntityList list = this.Entities.GetEntityList(entity.GetType());
                // KeepCurrentValues: an entity already there stays, with its local values.
                if (!list.Entities.Any(e => object.Equals(e.GetIdentity(), entity.GetIdentity()))) {
                    entity.Container = this.Entities;
                    list.Entities.Add(entity);
                }
            }
        }

        private sealed class RootReplacer : ExpressionVisitor {

            private readonly IQueryable root;

            public RootReplacer(IQueryable root) {
                this.root = root;
            }

            protected override Expression VisitConstant(ConstantExpression node) {
                return node.Value is IQueryable ? this.root.Expression : node;
            }
        }
    }
}
