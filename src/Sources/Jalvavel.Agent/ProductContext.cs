/*
 * Names a product and version within an agent context and passes extension lookups on to that
 * agent, so extensions see the same vendor and configuration.
 */
namespace Jalvavel.Agent
{
    using Jalvavel.Agent.Internal.Contexts;

    internal class ProductContext : IProductContext, IExtensionServiceResolver
    {
        internal ProductContext(VendorAgentContext agent, string name, string version)
        {
            this.Agent = agent;
            this.Name = name;
            this.Version = version;
        }

        internal VendorAgentContext Agent { get; private set; }

        internal string Name { get; private set; }

        internal string Version { get; private set; }

        /// <inheritdoc/>
        public T Resolve<T>(string extensionName)
        {
            return this.Agent.Resolve<T>(extensionName);
        }
    }
}
