namespace Jalvavel.Agent.Configuration
{
    using Jalvavel.Agent.Distributor;
    using Jalvavel.Agent.Internal.Contexts;

    /// <summary>
    /// Helpers to Create Distributor contexts.
    /// </summary>
    public static class AgentContextDistributorsExtensions
    {
        /// <summary>
        /// Create a new <see cref="IDistributorsContext" />. Ideal for long running consumers and/or interactive use.
        /// </summary>
        /// <param name="that">Extends this instance.</param>
        /// <returns>The new context.</returns>
        public static IDistributorsContext CreateDistributorsContext(this IAgentContext that)
        {
            // The context must implement IExtensionServiceResolver. The "Distributor" key selects
            // the service registered by this extension.
            var resolver = (IExtensionServiceResolver)that;
            return resolver.Resolve<IDistributorsContext>("Distributor");
        }
    }
}
