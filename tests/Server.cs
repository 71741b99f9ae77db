extern alias server;

namespace HelloRIAServices.Tests {
    using System;
    using System.Net;
    using System.Net.Sockets;
    using Microsoft.AspNetCore.Builder;
    using Xunit;

    /// <summary>
    /// The web server, started through its own Program on 127.0.0.1 and a free port, for all the tests.
    /// </summary>
    public sealed class Server : IDisposable {

        private readonly WebApplication app;

        public Server() {
            this.Address = new Uri("http://127.0.0.1:" + FreePort() + "/");
            this.app = server::HelloRIAServices.Web.Program.Start(new[] { "--urls", this.Address.ToString() });
        }

        public Uri Address { get; private set; }

        public Uri ServiceUri {
            get {
                return new Uri(this.Address, "DataService.axd/HelloRIAServices-Web-NorthwindDomainService/");
            }
        }

        public static int FreePort() {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose() {
            this.app.StopAsync().Wait();
        }
    }

    // One collection: the tests share the server and the stand-in's static state, so they run one at a time.
    [CollectionDefinition("Server")]
    public sealed class ServerCollection : ICollectionFixture<Server> {
    }
}
