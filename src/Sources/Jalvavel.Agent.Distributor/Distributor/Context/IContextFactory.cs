namespace Jalvavel.Agent.Distributor.Internal.Core
{
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// Represents a context factory.
    /// </summary>
    public interface IContextFactory
    {
        /// <summary>
        /// Creates a distributed context.
        /// </summary>
        /// <param name="productContext">The product context.</param>
        /// <param name="vendorName">The vendor name.</param>
        /// <returns>An <see cref="IDistributedContext"/> that represents the distributed context.</returns>
        IDistributedContext Create(IProductContext productContext, string vendorName);
    }
}
