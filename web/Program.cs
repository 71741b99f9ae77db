namespace HelloRIAServices.Web {
    using System;
    using System.IO;
    using System.Web.Ria.Data;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.Data.Sqlite;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.Hosting;

    /// <summary>
    /// The web server's start.
    /// </summary>
    public static class Program {

        /// <summary>
        /// Starts the server on the address given with --urls and runs it until it is stopped.
        /// </summary>
        public static void Main(string[] args) {
            Start(args).WaitForShutdown();
        }

        /// <summary>
        /// Makes the Northwind database from App_Data/Northwind.sql, maps the DataService.axd endpoint and starts
        /// listening on the address given with --urls.
        /// </summary>
        public static WebApplication Start(string[] args) {
            WebApplication app = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory }).Build();
            // An in-memory database lives while a connection to it is open: this one stays open until the server stops.
            SqliteConnection keeper = new SqliteConnection(app.Configuration.GetConnectionString("Northwind"));
            keeper.Open();
            using (SqliteCommand command = keeper.CreateCommand()) {
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "App_Data", "Northwind.sql"));
                command.ExecuteNonQuery();
            }
            app.Lifetime.ApplicationStopped.Register(keeper.Dispose);
            app.MapDataService();
            app.Start();
            return app;
        }
    }
}
