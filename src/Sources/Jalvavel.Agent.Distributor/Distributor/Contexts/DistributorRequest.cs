namespace Jalvavel.Agent.Distributor.Internal.Core
{
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Text.Json;

    /// <summary>
    /// A request round trip to a Distributor: JSON over HTTP.
    /// </summary>
    internal static class DistributorRequest
    {
        private static readonly HttpClient Client = new HttpClient();

        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        /// <summary>
        /// Sends a request to the Distributor and reads its answer.
        /// </summary>
        /// <typeparam name="T">The type of the answer.</typeparam>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="method">The HTTP method.</param>
        /// <param name="path">The path, relative to the base uri.</param>
        /// <param name="content">The content sent as JSON, if any.</param>
        /// <returns>The answer.</returns>
        internal static T Send<T>(Uri baseUri, HttpMethod method, string path, object content = null)
        {
            try
            {
                using (var request = new HttpRequestMessage(method, new Uri(baseUri, path)))
                {
                    if (content != null)
                    {
                        request.Content = new StringContent(JsonSerializer.Serialize(content, Json), Encoding.UTF8, "application/json");
                    }

                    using (var response = Client.Send(request))
                    {
                        response.EnsureSuccessStatusCode();
                        return JsonSerializer.Deserialize<T>(response.Content.ReadAsStream(), Json);
                    }
                }
            }
            catch (Exception e)
            {
                throw new DistributorRequestException(e, baseUri);
            }
        }
    }
}
