namespace Jalvavel.Agent
{
    using System;

    /// <summary>
    /// Creates agent contexts.
    /// </summary>
    public static class AgentContext
    {
        /// <summary>
        /// Creates the agent context of a vendor.
        /// </summary>
        /// <param name="vendorName">The vendor name.</param>
        /// <returns>The agent context.</returns>
        public static IAgentContext For(string vendorName)
        {
            if (vendorName == null)
            {
                throw new ArgumentNullException("vendorName");
            }

            return new VendorAgentContext(vendorName);
        }
    }
}
