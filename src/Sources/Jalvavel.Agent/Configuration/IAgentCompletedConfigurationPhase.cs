namespace Jalvavel.Agent.Configuration
{
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// The end of the <see cref="Jalvavel.Agent.IAgentContext"/> configuration expression.
    /// </summary>
    public interface IAgentCompletedConfigurationPhase : IHideObjectMembers
    {
    }
}
