namespace Jalvavel.Agent.Distributor
{
    using System;
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// Available Checkout.
    /// </summary>
    public interface IAvailableCheckout : IHideObjectMembers
    {
        /// <summary>
        /// Gets AvailableUntil Date and Time.
        /// </summary>
        DateTime AvailableUntil { get; }

        /// <summary>
        /// Acquire an arbitrary Checkout until a specified Time.
        /// </summary>
        /// <param name="until">The acquiring time.</param>
        void Acquire(DateTime until);

        /// <summary>
        /// Gets the identifier of the available Checkout.
        /// </summary>
        string Id { get; }
    }
}
