/*
 * The agent context of one vendor, which owns the current configuration, creates product contexts
 * and resolves extensions by loading an assembly named after the extension. Configure builds a
 * fresh configuration on each call, so settings from earlier calls do not carry over.
 */
namespace Jalvavel.Agent
{
    using System;
    using System.Linq;
    using System.Reflection;
    using Jalvavel.Agent.Configuration;
    using Jalvavel.Agent.Configuration.Internal;
    using Jalvavel.Agent.Internal.Contexts;
    using Jalvavel.Agent.Internal.CoreServices;

    internal class VendorAgentContext : IAgentContext, IExtensionServiceResolver, ICorePermutationServices
    {
        private readonly string vendorName;

        internal VendorAgentContext(string vendorName)
        {
            this.vendorName = vendorName;
            this.Configuration = new AgentConfiguration();
        }

        internal AgentConfiguration Configuration { get; private set; }

        /// <inheritdoc/>
        public void Configure(Func<IAgentCommenceConfigurationPhase, IAgentCompletedConfigurationPhase> configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            // Only the phase object is kept and the delegate's return value is ignored. If the
            // delegate throws, the previous configuration stays.
            var phase = new AgentConfiguration();
            configuration(phase);
            this.Configuration = phase;
        }

        /// <inheritdoc/>
        public IProductContext ProductContextFor(string productName, string productVersion)
        {
            if (productName == null)
            {
                throw new ArgumentNullException("productName");
            }

            if (productVersion == null)
            {
                throw new ArgumentNullException("productVersion");
            }

            return new ProductContext(this, productName, productVersion);
        }

        /// <inheritdoc/>
        public T Resolve<T>(string extensionName)
        {
            // The name Core resolves to this context itself.
            if (extensionName == "Core")
            {
                return (T)(object)this;
            }

            // For extension Distributor this loads Jalvavel.Agent.Distributor and takes the first
            // concrete class assignable to T; First throws InvalidOperationException when none
            // fits.
            var implementation = Assembly.Load("Jalvavel.Agent." + extensionName).GetTypes()
                .First(type => type.IsClass && !type.IsAbstract && typeof(T).IsAssignableFrom(type));
            // Passing true allows a non-public parameterless constructor.
            return (T)Activator.CreateInstance(implementation, true);
        }

        /// <inheritdoc/>
        public string FetchVendorName()
        {
            return this.vendorName;
        }
    }
}
