/*
 * Represents one checkout the Distributor offers and claims it. Acquire posts the claim with the
 * requested end time and the named user, then stores the service's answer as a JSON file at the
 * context's checkout path. Only after that does it replace the context's features with the
 * checkout's.
 */
namespace Jalvavel.Agent.Distributor.Internal.Core
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Text.Json;

    internal class AvailableCheckout : IAvailableCheckout
    {
        /// <inheritdoc/>
        public string Id { get; set; }

        /// <inheritdoc/>
        public DateTime AvailableUntil { get; set; }

        internal DistributedContext Context { get; set; }

        /// <inheritdoc/>
        public void Acquire(DateTime until)
        {
            var path = this.Context.CheckoutPath();
            var baseUri = this.Context.Connect();
            HeldCheckout held;
            try
            {
                // A 409 Conflict from the service is turned into NoLongerAvailableException, while
                // every other failure passes on as DistributorRequestException.
                held = DistributorRequest.Send<HeldCheckout>(baseUri, HttpMethod.Post, "checkouts/" + Uri.EscapeDataString(this.Id), new { Until = until, User = this.Context.NamedUser() });
            }
            catch (DistributorRequestException e) when ((e.InnerException as HttpRequestException)?.StatusCode == HttpStatusCode.Conflict)
            {
                throw new NoLongerAvailableException();
            }

            // Id is copied from the offer so the stored checkout can name itself when it is later
            // relinquished.
            held.Id = this.Id;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(held));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new CheckoutStorageAccessException(e);
            }

            // This is reached only after the file is written, so a storage failure leaves Features
            // unchanged.
            this.Context.Update(held.Features);
        }
    }
}
