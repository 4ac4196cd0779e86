namespace Jalvavel.Agent
{
    using System;
    using Jalvavel.Agent.Configuration;
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// The agent context of a vendor.
    /// </summary>
    public interface IAgentContext : IHideObjectMembers
    {
        /// <summary>
        /// Configures the agent.
        /// </summary>
        /// <param name="configuration">The fluent configuration expression.</param>
        void Configure(Func<IAgentCommenceConfigurationPhase, IAgentCompletedConfigurationPhase> configuration);

        /// <summary>
        /// Creates the context of a product of the vendor.
        /// </summary>
        /// <param name="productName">The product name.</param>
        /// <param name="productVersion">The product version.</param>
        /// <returns>The product context.</returns>
        IProductContext ProductContextFor(string productName, string productVersion);
    }
}
