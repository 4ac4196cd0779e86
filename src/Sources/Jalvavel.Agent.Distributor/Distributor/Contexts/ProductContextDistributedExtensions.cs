namespace Jalvavel.Agent.Configuration
{
    using Jalvavel.Agent.Distributor;
    using Jalvavel.Agent.Distributor.Internal.Core;
    using Jalvavel.Agent.Internal.CoreServices;
    using Jalvavel.Agent.Internal.Contexts;

    /// <summary>
    /// Helpers to append <see cref="IDistributedContext"/> extensions to product contexts.
    /// </summary>
    public static class ProductContextDistributedExtensions
    {
        /// <summary>
        /// Create a new <see cref="IDistributedContext" />. Ideal for long running consumers and/or interactive use.
        /// </summary>
        /// <param name="that">Extends this instance.</param>
        /// <returns>The new context.</returns>
        public static IDistributedContext CreateDistributedContext(this IProductContext that)
        {
            // The product context must implement IExtensionServiceResolver, or this cast throws.
            var resolver = (IExtensionServiceResolver) that;
            var permutationServices = resolver.Resolve<ICorePermutationServices>("Core");

            // The vendor name comes from the Core services and is fetched on every call. Each call
            // then asks the factory for a new context.
            var vendorName = permutationServices.FetchVendorName();
            var contextFactory = resolver.Resolve<IContextFactory>("Distributor");

            return contextFactory.Create(that, vendorName);
        }
    }
}
