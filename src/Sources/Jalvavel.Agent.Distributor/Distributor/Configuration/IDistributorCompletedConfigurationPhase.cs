namespace Jalvavel.Agent.Configuration
{
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// The completed Distributor configuration.
    /// </summary>
    public interface IDistributorCompletedConfigurationPhase : IHideObjectMembers
    {
    }
}
