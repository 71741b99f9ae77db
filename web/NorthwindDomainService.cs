/*
 * Reads Northwind tables into entity lists. Each public query method hands SQL to Query, which
 * opens its own SQLite connection from the stored connection string and runs the statement. Query
 * then builds one new T per row by matching column names to property names through reflection. The
 * whole list is built before the connection closes, so callers get finished objects and no open
 * reader.
 */
namespace HelloRIAServices.Web {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.Web.Ria.Data;
    using Microsoft.Data.Sqlite;
    using Microsoft.Extensions.Configuration;

    /// <summary>
    /// The domain service over the Northwind database.
    /// </summary>
    public class NorthwindDomainService : DomainService {

        /// <summary>
        /// This is read once in the constructor, and every query opens and closes its own
        /// connection with it.
        /// </summary>
        private readonly string connectionString;

        /// <summary>
        /// Creates the service over the database that the ConnectionStrings:Northwind setting names.
        /// </summary>
        public NorthwindDomainService(IConfiguration configuration) {
            this.connectionString = configuration.GetConnectionString("Northwind");
        }

        /// <summary>
        /// Gets every category.
        /// </summary>
        public IEnumerable<Categories> GetCategories() {
            return this.Query<Categories>("SELECT * FROM Categories");
        }

        /// <summary>
        /// Gets every product.
        /// </summary>
        public IEnumerable<Products> GetProducts() {
            return this.Query<Products>("SELECT * FROM Products");
        }

        /// <summary>
        /// Gets the products of the category.
        /// </summary>
        public IEnumerable<Products> GetProductsByCategory(int categoryId) {
            // The category id is bound as the $categoryId parameter and is not pasted into the SQL
            // text.
            return this.Query<Products>("SELECT * FROM Products WHERE CategoryID = $categoryId", new SqliteParameter("$categoryId", categoryId));
        }

        /// <summary>
        /// T needs a parameterless constructor so a blank entity can be made for each row.
        /// </summary>
        private List<T> Query<T>(string sql, params SqliteParameter[] parameters) where T : new() {
            List<T> entities = new List<T>();
            using (SqliteConnection connection = new SqliteConnection(this.connectionString)) {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                // For the queries without parameters the params array is empty and nothing is
                // added.
                command.Parameters.AddRange(parameters);
                using (SqliteDataReader reader = command.ExecuteReader()) {
                    // Each column fills the property of its name; a NULL leaves it null.
                    PropertyInfo[] properties = new PropertyInfo[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++) {
                        // The property for each column is looked up once here, not again for every
                        // row.
                        properties[i] = typeof(T).GetProperty(reader.GetName(i));
                    }
                    while (reader.Read()) {
                        T entity = new T();
                        for (int i = 0; i < reader.FieldCount; i++) {
                            // A skipped non-nullable property keeps its default, so Discontinued
                            // stays false.
                            if (!reader.IsDBNull(i)) {
                                // Convert.ChangeType cannot target Nullable<short>, so the
                                // underlying short is used. For example, SQLite hands back an
                                // INTEGER as a long, which becomes a short for UnitsInStock.
                                Type type = Nullable.GetUnderlyingType(properties[i].PropertyType) ?? properties[i].PropertyType;
                                properties[i].SetValue(entity, Convert.ChangeType(reader.GetValue(i), type, CultureInfo.InvariantCulture));
                            }
                        }
                        entities.Add(entity);
                    }
                }
            }
            return entities;
        }
    }
}
