namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Collections.Generic;
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// Represents a checkout.
    /// </summary>
    public interface ICheckout : IHideObjectMembers
    {
        /// <summary>
        /// Gets the Features of the Checkout, if any. 
        /// </summary>
        ISet<string> Features { get; }

        /// <summary>
        /// The Valid Until Date and Time of the Checkout.
        /// </summary>
        DateTime ValidUntil { get; }

        /// <summary>
        /// Call to Relinquish the currently held Checkout, if any, so that alternatives can be acquired.
        /// </summary>
        void Relinquish();
    }
}
