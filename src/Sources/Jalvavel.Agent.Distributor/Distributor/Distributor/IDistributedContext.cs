namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// Represents a distributed context.
    /// </summary>
    public interface IDistributedContext : IHideObjectMembers
    {
        /// <summary>
        /// Gets the checkout context.
        /// </summary>
        ICheckoutContext Checkout { get; }

        /// <summary>
        /// Gets the features.
        /// </summary>
        ISet<string> Features { get; }

        /// <summary>
        /// Selects a checkout.
        /// </summary>
        /// <param name="selector">The checkout selecter.</param>
        void Acquire(Func<ISet<string>[], IEnumerable<string>> selector);

        /// <summary>
        /// Update features.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        event EventHandler<EventArgs> FeaturesUpdated;
    }
}
