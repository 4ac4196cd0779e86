namespace Jalvavel.Agent.Configuration
{
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// The phase of the <see cref="Jalvavel.Agent.IAgentContext"/> configuration expression that configures Distributors.
    /// </summary>
    public interface IAgentDistributorsConfigurationPhase : IHideObjectMembers
    {
    }
}
