namespace Jalvavel.Agent.Configuration
{
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// The phase of the <see cref="Jalvavel.Agent.IAgentContext"/> configuration expression that follows the Distributors.
    /// </summary>
    public interface IAgentEmbeddedLicensesConfigurationPhase : IHideObjectMembers
    {
        /// <summary>
        /// Completes the configuration with default options.
        /// </summary>
        /// <returns>Completion phase.</returns>
        IAgentCompletedConfigurationPhase CompleteWithDefaults();
    }
}
