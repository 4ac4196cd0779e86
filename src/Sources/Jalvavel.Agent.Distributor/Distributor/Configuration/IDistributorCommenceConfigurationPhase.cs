namespace Jalvavel.Agent.Configuration
{
    using System;
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// Start Configuring Distributor.
    /// </summary>
    public interface IDistributorCommenceConfigurationPhase : IHideObjectMembers
    {
        /// <summary>
        /// Specify discovery for Distributor.
        /// </summary>
        /// <param name="discover">Distributor discovery.</param>
        /// <returns>The next phase.</returns>
        IDistributorNamedUserConfigurationPhase WithDiscovery(Func<Uri> discover);
    }
}
