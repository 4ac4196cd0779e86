/*
 * A checkout held on this machine, which is what gets written to and read from the checkout file.
 * Relinquish releases it at the service, deletes the file and clears the context's features.
 */
namespace Jalvavel.Agent.Distributor.Internal.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Http;

    internal class HeldCheckout : ICheckout
    {
        public string Id { get; set; }

        /// <inheritdoc/>
        public ISet<string> Features { get; set; }

        /// <inheritdoc/>
        public DateTime ValidUntil { get; set; }

        /// <summary>
        /// This is internal, so the JSON serializer skips it, and readers must set it after
        /// deserializing.
        /// </summary>
        internal DistributedContext Context { get; set; }

        /// <inheritdoc/>
        public void Relinquish()
        {
            var baseUri = this.Context.Connect();
            // The file is removed only after the service accepts the release, so a failed request
            // keeps the local checkout.
            DistributorRequest.Send<bool>(baseUri, HttpMethod.Delete, "checkouts/" + Uri.EscapeDataString(this.Id));
            try
            {
                File.Delete(this.Context.CheckoutPath());
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new CheckoutStorageAccessException(e);
            }

            this.Context.Update(new string[0]);
        }
    }
}
