/*
 * Builds the Distributor step of the fluent agent configuration chain. WithDistributor passes the
 * caller's expression a commence phase that wraps the incoming phase. Each phase object wraps the
 * internal configuration phase and returns the next wrapper in order: the discovery supplier, then
 * an optional named user, then completion. The completed phase carries the embedded-licenses
 * phase, which WithDistributor unwraps and returns so the outer chain can continue. The public
 * phase interfaces are cast to internal types along the way, so only objects created by this code
 * or the internal configuration fit the chain.
 */
namespace Jalvavel.Agent.Configuration
{
    using System;
    using Jalvavel.Agent.Configuration.Internal;
    using Jalvavel.Agent.Distributor;

    /// <summary>
    /// Configuration extensions for Distributor's integration with <see cref="Jalvavel.Agent.IAgentContext"/>.
    /// </summary>
    public static class AgentDistributorsConfigurationExtensions
    {
        /// <summary>
        /// Add Distributor to the fluent <see cref="Jalvavel.Agent.IAgentContext"/> configuration sequence.
        /// </summary>
        /// <param name="that">Extends this instance.</param>
        /// <param name="distributor">The Distributor phase configuration expression.</param>
        /// <returns>The next phase of the <see cref="Jalvavel.Agent.IAgentContext"/> configuration expression.</returns>
        public static IAgentEmbeddedLicensesConfigurationPhase WithDistributor(
            this IAgentDistributorsConfigurationPhase that,
            Func<IDistributorCommenceConfigurationPhase, IDistributorCompletedConfigurationPhase>
                distributor)
        {
            // Both arguments are checked before the expression runs, so a null argument fails
            // before any configuration is recorded.
            if (that == null)
            {
                throw new ArgumentNullException("that");
            }

            if (distributor == null)
            {
                throw new ArgumentNullException("distributor");
            }

            // The expression runs at once, and its calls record the discovery and named-user
            // settings on the wrapped phase.
            var result = distributor(new DistributorCommenceConfigurationPhase(that));
            // The cast works only if the expression returns an object built by
            // CompleteWithDefaults in this class; any other implementation of the interface throws
            // InvalidCastException.
            var final = (DistributorCompletedConfigurationPhase)result;

            return final.FinalPhase;
        }

        // Next phases

        internal class DistributorCommenceConfigurationPhase : IDistributorCommenceConfigurationPhase
        {
            private readonly IInternalDistributorsConfigurationPhase phase;

            internal DistributorCommenceConfigurationPhase(IAgentDistributorsConfigurationPhase phase)
            {
                // The incoming phase must also implement IInternalDistributorsConfigurationPhase,
                // or this cast throws InvalidCastException.
                this.phase = (IInternalDistributorsConfigurationPhase)phase;
            }

            /// <summary>
            /// Specify discovery for Distributor.
            /// </summary>
            /// <param name="discover">Distributor discovery.</param>
            /// <returns>The next phase.</returns>
            public IDistributorNamedUserConfigurationPhase WithDiscovery(Func<Uri> discover)
            {
                if (discover == null)
                {
                    throw new ArgumentNullException("discover");
                }

                // The discovery function is stored, not called here, so its URI is resolved later
                // by the code that reads the configuration.
                return new DistributorNamedUserConfigurationPhase(this.phase.WithDistributorBaseUri(discover));
            }

            internal IDistributorCommenceConfigurationPhase DisableCheckout()
            {
                // Wraps the result in a new commence phase, so WithDiscovery can still be called
                // after checkout is turned off.
                return new DistributorCommenceConfigurationPhase(this.phase.DisableCheckout());
            }
        }

        internal class DistributorNamedUserConfigurationPhase : IDistributorNamedUserConfigurationPhase
        {
            private readonly IInternalDistributorsConfigurationPhase phase;

            internal DistributorNamedUserConfigurationPhase(IInternalDistributorsConfigurationPhase phase)
            {
                this.phase = phase;
            }

            /// <summary>
            /// Specify the named user to use.
            /// </summary>
            /// <param name="namedUser">Function returning the named user to use.</param>
            /// <returns>The next phase.</returns>
            public IDistributorConfigurationPhaseTail WithNamedUser(Func<string> namedUser)
            {
                if (namedUser == null)
                {
                    throw new ArgumentNullException("namedUser");
                }

                // Unlike CompleteWithDefaults below, this rejects a null function before it
                // reaches the internal phase.
                return new DistributorConfigurationPhaseTail(this.phase.WithNamedUser(namedUser));
            }

            /// <summary>
            /// Completes the Distributor configuration with default options.
            /// </summary>
            /// <returns>Completion phase.</returns>
            public IDistributorCompletedConfigurationPhase CompleteWithDefaults()
            {
                // The defaults path passes null as the named-user function, which means no named
                // user is configured.
                return new DistributorConfigurationPhaseTail(this.phase.WithNamedUser(null)).CompleteWithDefaults();
            }
        }

        internal class DistributorConfigurationPhaseTail : IDistributorConfigurationPhaseTail
        {
            private readonly IAgentEmbeddedLicensesConfigurationPhase phase;

            internal DistributorConfigurationPhaseTail(IAgentEmbeddedLicensesConfigurationPhase phase)
            {
                this.phase = phase;
            }

            /// <summary>
            /// Completes the Distributor configuration with default options.
            /// </summary>
            /// <returns>Completion phase.</returns>
            public IDistributorCompletedConfigurationPhase CompleteWithDefaults()
            {
                // Completion only wraps the phase and records nothing new.
                return new DistributorCompletedConfigurationPhase(this.phase);
            }
        }

        internal class DistributorCompletedConfigurationPhase : IDistributorCompletedConfigurationPhase
        {
            internal DistributorCompletedConfigurationPhase(IAgentEmbeddedLicensesConfigurationPhase finalPhase)
            {
                this.FinalPhase = finalPhase;
            }

            /// <summary>
            /// Read only by WithDistributor, which returns it as the next phase of the chain.
            /// </summary>
            internal IAgentEmbeddedLicensesConfigurationPhase FinalPhase { get; private set; }
        }
    }
}
