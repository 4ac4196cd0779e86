/*
 * Builds a DistributedContext for a product context; any IProductContext other than ProductContext
 * fails the cast.
 */
namespace Jalvavel.Agent.Distributor.Internal.Core
{
    internal class ContextFactory : IContextFactory
    {
        /// <inheritdoc/>
        public IDistributedContext Create(IProductContext productContext, string vendorName)
        {
            return new DistributedContext((ProductContext)productContext, vendorName);
        }
    }
}
