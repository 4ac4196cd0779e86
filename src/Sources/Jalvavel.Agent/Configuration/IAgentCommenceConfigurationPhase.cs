namespace Jalvavel.Agent.Configuration
{
    /// <summary>
    /// The start of the <see cref="Jalvavel.Agent.IAgentContext"/> configuration expression, with all storage on.
    /// </summary>
    public interface IAgentCommenceConfigurationPhase : IAgentDistributorsConfigurationPhase
    {
        /// <summary>
        /// Disables storage bound to the machine.
        /// </summary>
        /// <returns>The next phase.</returns>
        IAgentCommenceConfigurationPhase DisableLocalBoundStorage();

        /// <summary>
        /// Disables removable storage.
        /// </summary>
        /// <returns>The next phase.</returns>
        IAgentCommenceConfigurationPhase DisableRemovableStorage();

        /// <summary>
        /// Disables cloud storage.
        /// </summary>
        /// <returns>The next phase.</returns>
        IAgentCommenceConfigurationPhase DisableCloudStorage();

        /// <summary>
        /// Disables storage bound to the user.
        /// </summary>
        /// <returns>The next phase.</returns>
        IAgentDistributorsConfigurationPhase DisableUserBoundStorage();
    }
}
