// The Distributor stand-in: a small licence server for trying and testing the Distributor extension.
// It reads its pool file on each request and computes its answers from it; it declines every request
// for features and every checkout, whatever is asked.
namespace Jalvavel.Agent.Distributor.Stub
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text.Json;

    /// <summary>
    /// The stand-in Distributor server, listening on a url prefix.
    /// </summary>
    public class DistributorServer : IDisposable
    {
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        private readonly HttpListener listener = new HttpListener();

        private readonly string poolFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorServer"/> class and starts it.
        /// </summary>
        /// <param name="prefix">The url prefix, such as http://127.0.0.1:5087/.</param>
        /// <param name="poolFile">The pool file.</param>
        public DistributorServer(string prefix, string poolFile)
        {
            this.poolFile = poolFile;
            this.listener.Prefixes.Add(prefix);
            this.listener.Start();
            this.listener.BeginGetContext(this.Serve, null);
        }

        /// <summary>
        /// Stops the server.
        /// </summary>
        public void Dispose()
        {
            this.listener.Close();
        }

        private void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = this.listener.EndGetContext(result);
                this.listener.BeginGetContext(this.Serve, null);
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
            {
                return;
            }

            this.Respond(context.Request, context.Response);
            context.Response.Close();
        }

        private void Respond(HttpListenerRequest request, HttpListenerResponse response)
        {
            var route = request.HttpMethod + " " + request.Url.AbsolutePath;
            if (route == "GET /version")
            {
                Answer(response, typeof(DistributorServer).Assembly.GetName().Version.ToString(3));
                return;
            }

            if (route == "POST /features")
            {
                response.StatusCode = (int)HttpStatusCode.Forbidden;
                return;
            }

            if (route.StartsWith("POST /checkouts/", StringComparison.Ordinal))
            {
                response.StatusCode = (int)HttpStatusCode.Conflict;
                return;
            }

            Pool pool;
            try
            {
                pool = JsonSerializer.Deserialize<Pool>(File.ReadAllText(this.poolFile), Json);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException)
            {
                pool = null;
            }

            if (route == "GET /health")
            {
                Answer(response, pool != null);
            }
            else if (pool == null)
            {
                response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
            else if (route == "GET /vendor")
            {
                Answer(response, pool.VendorName);
            }
            else if (route == "GET /pool")
            {
                Answer(response, pool.Licenses);
            }
            else if (route == "GET /checkouts")
            {
                var now = DateTime.UtcNow;
                Answer(response, pool.Licenses
                    .Where(l => l.Product == request.QueryString["product"] && l.Version == request.QueryString["version"] && l.CheckoutDays > 0)
                    .Select(l => new { l.Id, AvailableUntil = now.AddDays(l.CheckoutDays) }));
            }
            else
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
            }
        }

        private static void Answer(HttpListenerResponse response, object answer)
        {
            response.ContentType = "application/json";
            JsonSerializer.Serialize(response.OutputStream, answer, Json);
        }

        private class Pool
        {
            public string VendorName { get; set; }

            public License[] Licenses { get; set; }
        }

        private class License
        {
            public string Id { get; set; }

            public string Product { get; set; }

            public string Version { get; set; }

            public string[] Features { get; set; }

            public int CheckoutDays { get; set; }
        }
    }
}
