/*
 * Lists and reads checkouts for one DistributedContext. AvailableNow asks the service for offers
 * of the context's product and version, and binds each offer to the context so it can later be
 * acquired. TryGetCurrent reads the stored checkout file and binds it the same way if it has not
 * expired.
 */
namespace Jalvavel.Agent.Distributor.Internal.Core
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Text.Json;

    internal class CheckoutContext : ICheckoutContext
    {
        private readonly DistributedContext context;

        internal CheckoutContext(DistributedContext context)
        {
            this.context = context;
        }

        /// <inheritdoc/>
        public IAvailableCheckout[] AvailableNow()
        {
            // Checkout requires storage.
            this.context.CheckoutPath();
            // The path is resolved first, so having both storages disabled throws
            // CheckoutRequiresStorageException even when checkout is disabled. Otherwise,
            // disabling checkout yields an empty list without contacting the service.
            if (this.context.Configuration.CheckoutDisabled)
            {
                return new IAvailableCheckout[0];
            }

            var baseUri = this.context.Connect();
            var path = string.Format("checkouts?product={0}&version={1}", Uri.EscapeDataString(this.context.Product.Name), Uri.EscapeDataString(this.context.Product.Version));
            var available = DistributorRequest.Send<AvailableCheckout[]>(baseUri, HttpMethod.Get, path);
            // The offers arrive from JSON with no context, so each one is bound here before it is
            // handed out.
            foreach (var checkout in available)
            {
                checkout.Context = this.context;
            }

            return available.ToArray<IAvailableCheckout>();
        }

        /// <inheritdoc/>
        public bool TryGetCurrent(out ICheckout checkout)
        {
            // The path is resolved before anything else, so missing storage throws here too.
            var path = this.context.CheckoutPath();
            checkout = null;
            if (this.context.Configuration.CheckoutDisabled || !File.Exists(path))
            {
                return false;
            }

            HeldCheckout held;
            try
            {
                // Unreadable or malformed files surface as CheckoutStorageAccessException.
                held = JsonSerializer.Deserialize<HeldCheckout>(File.ReadAllText(path));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException)
            {
                throw new CheckoutStorageAccessException(e);
            }

            // The times are compared in UTC. A checkout whose end equals the current instant
            // already counts as expired, and the expired file is left in place.
            if (held.ValidUntil.ToUniversalTime() <= DateTime.UtcNow)
            {
                return false;
            }

            held.Context = this.context;
            checkout = held;
            return true;
        }
    }
}
