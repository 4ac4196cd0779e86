/*
 * Collects agent settings through a fluent chain. One object implements every configuration phase
 * interface and each setter returns itself, so the phase types only limit which calls the chain
 * allows next. The values land in the internal properties that the distributed contexts read, and
 * unset values stay null or false.
 */
namespace Jalvavel.Agent.Configuration.Internal
{
    using System;

    internal class AgentConfiguration : IAgentCommenceConfigurationPhase, IInternalDistributorsConfigurationPhase, IAgentEmbeddedLicensesConfigurationPhase, IAgentCompletedConfigurationPhase
    {
        /// <summary>
        /// Null means no Distributor can be found, and Connect then throws NoDistributorException.
        /// </summary>
        internal Func<Uri> DistributorDiscovery { get; private set; }

        /// <summary>
        /// Null means license requests carry no user.
        /// </summary>
        internal Func<string> NamedUser { get; private set; }

        /// <summary>
        /// When true, listing or reading checkouts returns nothing, though storage must still be
        /// available.
        /// </summary>
        internal bool CheckoutDisabled { get; private set; }

        internal bool LocalBoundStorageDisabled { get; private set; }

        /// <summary>
        /// Checked before local-bound storage when choosing the checkout folder; disabling both
        /// makes every checkout path throw.
        /// </summary>
        internal bool UserBoundStorageDisabled { get; private set; }

        /// <inheritdoc/>
        public IAgentCommenceConfigurationPhase DisableLocalBoundStorage()
        {
            this.LocalBoundStorageDisabled = true;
            return this;
        }

        /// <inheritdoc/>
        public IAgentCommenceConfigurationPhase DisableRemovableStorage()
        {
            return this;
        }

        /// <inheritdoc/>
        public IAgentCommenceConfigurationPhase DisableCloudStorage()
        {
            return this;
        }

        /// <inheritdoc/>
        public IAgentDistributorsConfigurationPhase DisableUserBoundStorage()
        {
            this.UserBoundStorageDisabled = true;
            return this;
        }

        /// <inheritdoc/>
        public IInternalDistributorsConfigurationPhase WithDistributorBaseUri(Func<Uri> discover)
        {
            this.DistributorDiscovery = discover;
            return this;
        }

        /// <inheritdoc/>
        public IAgentEmbeddedLicensesConfigurationPhase WithNamedUser(Func<string> namedUser)
        {
            this.NamedUser = namedUser;
            return this;
        }

        /// <inheritdoc/>
        public IAgentDistributorsConfigurationPhase DisableCheckout()
        {
            this.CheckoutDisabled = true;
            return this;
        }

        /// <inheritdoc/>
        public IAgentCompletedConfigurationPhase CompleteWithDefaults()
        {
            return this;
        }
    }
}
