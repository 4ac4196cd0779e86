/*
 * Holds the license state of one product version for one vendor and talks to its Distributor.
 * Feature acquisition, checkout acquisition and relinquishing all go through Connect, which
 * discovers the service and verifies its vendor. Each of them ends in Update, which swaps in the
 * new feature set and raises FeaturesUpdated. Connect, NamedUser and CheckoutPath read the agent's
 * current configuration on every call, so a later Configure on the agent takes effect here.
 */
namespace Jalvavel.Agent.Distributor.Internal.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using Jalvavel.Agent.Configuration.Internal;

    internal class DistributedContext : IDistributedContext
    {
        /// <summary>
        /// Used for the vendor and pool queries; it keeps no state between calls.
        /// </summary>
        private readonly DistributorsContext distributors = new DistributorsContext();

        private readonly string vendorName;

        internal DistributedContext(ProductContext product, string vendorName)
        {
            this.Product = product;
            this.vendorName = vendorName;
            // Features starts empty until an acquisition or a checkout fills it.
            this.Features = new HashSet<string>();
            this.Checkout = new CheckoutContext(this);
        }

        /// <inheritdoc/>
        public event EventHandler<EventArgs> FeaturesUpdated;

        /// <inheritdoc/>
        public ICheckoutContext Checkout { get; private set; }

        /// <inheritdoc/>
        public ISet<string> Features { get; private set; }

        internal ProductContext Product { get; private set; }

        internal AgentConfiguration Configuration
        {
            // Read through the agent on each access rather than captured, because Configure
            // replaces the agent's configuration object.
            get { return this.Product.Agent.Configuration; }
        }

        /// <inheritdoc/>
        public void Acquire(Func<ISet<string>[], IEnumerable<string>> selector)
        {
            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }

            var baseUri = this.Connect();
            string[][] pool;
            // Tuple keys compare by value, so (Demo, 1.0) matches any equal tuple. An unknown
            // product leaves pool null, and the selector then receives an empty array.
            this.distributors.PoolFeatures(baseUri).TryGetValue(Tuple.Create(this.Product.Name, this.Product.Version), out pool);
            // Each pool license becomes its own set, so duplicate feature names within one license
            // collapse.
            var selected = selector((pool ?? new string[0][]).Select(features => (ISet<string>)new HashSet<string>(features)).ToArray());
            var request = new
            {
                Product = this.Product.Name,
                this.Product.Version,
                Features = selected.ToArray(),
                User = this.NamedUser(),
            };
            // The service's answer replaces Features entirely.
            this.Update(DistributorRequest.Send<string[]>(baseUri, HttpMethod.Post, "features", request));
        }

        /// <summary>
        /// Discovers the Distributor and checks that it serves the vendor.
        /// </summary>
        /// <returns>The Distributor's base uri.</returns>
        internal Uri Connect()
        {
            var discover = this.Configuration.DistributorDiscovery;
            // Having no configured discovery and a discovery that returns null both mean there is
            // no Distributor.
            var baseUri = discover == null ? null : discover();
            if (baseUri == null)
            {
                throw new NoDistributorException();
            }

            // Each Connect issues a vendor request, so every operation costs an extra round trip.
            // A service answering with another vendor name is refused with
            // DistributorIntegrityException.
            if (this.distributors.VendorName(baseUri) != this.vendorName)
            {
                throw new DistributorIntegrityException(baseUri);
            }

            return baseUri;
        }

        /// <summary>
        /// Names the user of a license request.
        /// </summary>
        /// <returns>The named user, or <c>null</c> when none is configured.</returns>
        internal string NamedUser()
        {
            var namedUser = this.Configuration.NamedUser;
            if (namedUser == null)
            {
                return null;
            }

            string user;
            try
            {
                user = namedUser();
            }
            catch (Exception e)
            {
                // Any failure of the user delegate is wrapped and kept as the inner exception; a
                // null user is wrapped with no inner exception.
                throw new NotLicnesedInvalidNamedUserException(e);
            }

            if (user == null)
            {
                throw new NotLicnesedInvalidNamedUserException(null);
            }

            return user;
        }

        /// <summary>
        /// Gets the path of the stored checkout: in user-bound storage, else in local-bound storage.
        /// </summary>
        /// <returns>The path.</returns>
        internal string CheckoutPath()
        {
            Environment.SpecialFolder folder;
            if (!this.Configuration.UserBoundStorageDisabled)
            {
                folder = Environment.SpecialFolder.LocalApplicationData;
            }
            else if (!this.Configuration.LocalBoundStorageDisabled)
            {
                folder = Environment.SpecialFolder.CommonApplicationData;
            }
            else
            {
                throw new CheckoutRequiresStorageException();
            }

            // For vendor Demo Vendor and product Demo 1.0 with user-bound storage, this gives the
            // local application data folder, then Demo Vendor, then the file Demo 1.0.checkout.
            return Path.Combine(Environment.GetFolderPath(folder), this.vendorName, this.Product.Name + " " + this.Product.Version + ".checkout");
        }

        /// <summary>
        /// Replaces the features held now.
        /// </summary>
        /// <param name="features">The features.</param>
        internal void Update(IEnumerable<string> features)
        {
            // A new set is assigned rather than the old one cleared, so a set obtained earlier
            // from Features keeps its old contents.
            this.Features = new HashSet<string>(features);
            // Copying the handler first keeps an unsubscribe between the check and the call from
            // invoking null.
            var handler = this.FeaturesUpdated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
