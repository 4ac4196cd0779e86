namespace Jalvavel.Agent.Distributor.Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using Jalvavel.Agent.Distributor.Stub;

    /// <summary>
    /// The Distributor stand-in, started on a free loopback port.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly DistributorServer server;

        internal StandIn(string poolFile = "pool.json")
        {
            this.BaseUri = FreeLoopbackUri();
            // The pool file is resolved from the test output folder, so it must be copied there.
            this.server = new DistributorServer(this.BaseUri.ToString(), Path.Combine(AppContext.BaseDirectory, poolFile));
        }

        internal Uri BaseUri { get; private set; }

        /// <summary>
        /// Gets a loopback uri on a port where nothing listens.
        /// </summary>
        /// <returns>The uri.</returns>
        internal static Uri FreeLoopbackUri()
        {
            // Port 0 asks the operating system for an unused port, and stopping the listener
            // releases it for the server.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // HttpListener only accepts prefixes that end in "/".
            return new Uri("http://127.0.0.1:" + port + "/");
        }

        public void Dispose()
        {
            this.server.Dispose();
        }
    }
}
