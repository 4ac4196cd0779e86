namespace Jalvavel.Agent.Configuration.Internal
{
    using System;

    /// <summary>
    /// Records the Distributor configuration.
    /// </summary>
    public interface IInternalDistributorsConfigurationPhase
    {
        /// <summary>
        /// Specifies the discovery of the Distributor's base Uri.
        /// </summary>
        /// <param name="discover">Distributor discovery.</param>
        /// <returns>This phase.</returns>
        IInternalDistributorsConfigurationPhase WithDistributorBaseUri(Func<Uri> discover);

        /// <summary>
        /// Specifies the named user of each license request.
        /// </summary>
        /// <param name="namedUser">Function returning the named user to use, or <c>null</c> for none.</param>
        /// <returns>The next phase.</returns>
        IAgentEmbeddedLicensesConfigurationPhase WithNamedUser(Func<string> namedUser);

        /// <summary>
        /// Disables Checkout functionality.
        /// </summary>
        /// <returns>The next phase.</returns>
        IAgentDistributorsConfigurationPhase DisableCheckout();
    }
}
