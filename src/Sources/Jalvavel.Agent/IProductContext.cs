namespace Jalvavel.Agent
{
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// The context of a product of the agent's vendor.
    /// </summary>
    public interface IProductContext : IHideObjectMembers
    {
    }
}
