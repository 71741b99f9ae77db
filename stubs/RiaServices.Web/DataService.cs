// Replacement of the RIA Services server part (System.Web.Ria.Data): the domain service base class and the
// DataService.axd endpoint that calls a domain service's operation and writes its entities.
namespace System.Web.Ria.Data {
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.Extensions.DependencyInjection;

    /// <summary>
    /// The base of the domain services; their public methods are the operations that the endpoint calls.
    /// </summary>
    public abstract class DomainService {
    }

    /// <summary>
    /// The DataService.axd endpoint.
    /// </summary>
    public static class DataService {

        /// <summary>
        /// Maps GET DataService.axd/{service}/{operation}: the domain service whose full name is the path's with '-' for
        /// '.', its operation called with the query string's values.
        /// </summary>
        public static void MapDataService(this IEndpointRouteBuilder endpoints) {
            endpoints.MapGet("DataService.axd/{service}/{operation}", (Func<HttpContext, string, string, IResult>)Call);
        }

        private static IResult Call(HttpContext context, string service, string operation) {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(service.Replace('-', '.')))
                .FirstOrDefault(t => t != null && t.IsSubclassOf(typeof(DomainService)));
            MethodInfo method = type?.GetMethod(operation, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null) {
                return Results.Text("Unknown operation " + service + "/" + operation, statusCode: 404);
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++) {
                string value = context.Request.Query[parameters[i].Name];
                try {
                    arguments[i] = Convert.ChangeType(value, parameters[i].ParameterType, CultureInfo.InvariantCulture);
                }
                catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException) {
                    return Results.Text("Missing or bad parameter " + parameters[i].Name + " of " + operation, statusCode: 400);
                }
            }
            object[] entities;
            try {
                entities = ((IEnumerable)method.Invoke(ActivatorUtilities.CreateInstance(context.RequestServices, type), arguments)).Cast<object>().ToArray();
            }
            catch (TargetInvocationException e) {
                return Results.Text(operation + " failed: " + e.InnerException.Message, statusCode: 500);
            }
            // object[] with the entity types as known types: the client reads it with its own types of the same contracts.
            MemoryStream body = new MemoryStream();
            new DataContractSerializer(typeof(object[]), entities.Select(e => e.GetType()).Distinct()).WriteObject(body, entities);
            return Results.Bytes(body.ToArray(), "application/xml");
        }
    }
}
