namespace Jalvavel.Agent.Configuration
{
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// The end of Distributor configuration.
    /// </summary>
    public interface IDistributorConfigurationPhaseTail : IHideObjectMembers
    {
        /// <summary>
        /// Completes the Distributor configuration. 
        /// </summary>
        /// <returns>Completion phase.</returns>
        IDistributorCompletedConfigurationPhase CompleteWithDefaults();
    }
}
