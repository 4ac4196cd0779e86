namespace Jalvavel.Agent.Internal.CoreServices
{
    /// <summary>
    /// The core's services for the agent's vendor.
    /// </summary>
    public interface ICorePermutationServices
    {
        /// <summary>
        /// Fetches the vendor name.
        /// </summary>
        /// <returns>The vendor name.</returns>
        string FetchVendorName();
    }
}
