namespace Jalvavel.Agent.Configuration
{
    using System;
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// Continue Configuring Distributor with named user options.
    /// </summary>
    public interface IDistributorNamedUserConfigurationPhase : IHideObjectMembers
    {
        /// <summary>
        /// Specify specific named user.
        /// </summary>
        /// <param name="namedUser">Function returning the named user to use.</param>
        /// <returns>The next phase.</returns>
        IDistributorConfigurationPhaseTail WithNamedUser(
            Func<string> namedUser);

        /// <summary>
        /// Completes the Distributor configuration with default options.
        /// </summary>
        /// <returns>Completion phase.</returns>
        IDistributorCompletedConfigurationPhase CompleteWithDefaults();
    }
}
