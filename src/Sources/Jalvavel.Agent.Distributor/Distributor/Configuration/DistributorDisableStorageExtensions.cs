namespace Jalvavel.Agent.Configuration
{
    using System;

    /// <summary>
    /// Configuration convenience extensions for Distributor's storage requirements.
    /// </summary>
    public static class DistributorDisableStorageExtensions
    {
        /// <summary>
        /// Disable storage used by Distributor for caching purposes. 
        /// </summary>
        /// <param name="that">Extends this instance.</param>
        /// <returns>Storage phase data.</returns>
        public static IAgentDistributorsConfigurationPhase DisableStorage(
            this IAgentCommenceConfigurationPhase that)
        {
            if (that == null)
            {
                throw new ArgumentNullException("that");
            }

            // All four storage kinds are turned off in this order. Each call hands back the next
            // phase, so the chain ends at the distributors phase.
            return that
                .DisableLocalBoundStorage()
                .DisableRemovableStorage()
                .DisableCloudStorage()
                .DisableUserBoundStorage();
        }
    }
}
