namespace Jalvavel.Agent.Distributor
{
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// Checkout context.
    /// </summary>
    public interface ICheckoutContext : IHideObjectMembers
    {
        /// <summary>
        /// The currently available checkouts.
        /// </summary>
        /// <returns>The checkouts available now.</returns>
        IAvailableCheckout[] AvailableNow();

        /// <summary>
        /// Attempt to obtain the currently held Checkout.
        /// </summary>
        /// <param name="checkout">
        /// The checkout or <c>NULL</c> if a checkout is not held.
        /// </param>
        /// <returns>A value indicating whether a checkout is currently held.</returns>
        bool TryGetCurrent(out ICheckout checkout);
    }
}
