/*
 * Gives code that holds only the public commence-phase interface access to the internal
 * DisableCheckout step, by casting to this library's own phase class.
 */
namespace Jalvavel.Agent.Configuration.Internal
{
    public static class DistributorCommenceConfigurationPhaseInternalExtensions
    {
        /// <summary>
        /// Disables Checkout functionality.
        /// </summary>
        /// <param name="that">Extends this instance.</param>
        /// <returns>The next phase.</returns>
        public static IDistributorCommenceConfigurationPhase DisableCheckout(
            this IDistributorCommenceConfigurationPhase that)
        {
            // Must be called before WithDiscovery, because it extends only the commence phase.
            return that.Cast().DisableCheckout();
        }

        private static AgentDistributorsConfigurationExtensions.DistributorCommenceConfigurationPhase Cast(
            this IDistributorCommenceConfigurationPhase that)
        {
            // Throws InvalidCastException for any implementation not created by WithDistributor.
            return (AgentDistributorsConfigurationExtensions.DistributorCommenceConfigurationPhase)that;
        }
    }
}
