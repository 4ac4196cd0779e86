namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Collections.Generic;
    using Jalvavel.Agent.Internal;

    /// <summary>
    /// Represents a distributor context.
    /// </summary>
    public interface IDistributorsContext : IHideObjectMembers
    {
        /// <summary>
        /// Checks to see if connected to a distributor.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <returns>A value indicating whether connected to the distributor.</returns>
        bool CanConnect(Uri baseUri);

        /// <summary>
        /// Gets vendor name.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <returns>The vendor name.</returns>
        string VendorName(Uri baseUri);

        /// <summary>
        /// Gets the service version.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <returns>The service version.</returns>
        string ServiceVersion(Uri baseUri);

        /// <summary>
        /// Gets service health status.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <returns>The service health.</returns>
        bool IsServiceHealthy(Uri baseUri);

        /// <summary>
        /// Gets the features pool stats.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <returns>The features pool.</returns>
        IDictionary<Tuple<string, string>, string[][]> PoolFeatures(Uri baseUri);
    }
}
