/*
 * Answers direct questions to a Distributor at a given base uri, each through a single GET whose
 * failures surface as DistributorRequestException.
 */
namespace Jalvavel.Agent.Distributor.Internal.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;

    internal class DistributorsContext : IDistributorsContext
    {
        /// <inheritdoc/>
        public bool CanConnect(Uri baseUri)
        {
            // Reachability is judged by the version request, and only request failures yield
            // false.
            try
            {
                this.ServiceVersion(baseUri);
                return true;
            }
            catch (DistributorRequestException)
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public string VendorName(Uri baseUri)
        {
            return DistributorRequest.Send<string>(baseUri, HttpMethod.Get, "vendor");
        }

        /// <inheritdoc/>
        public string ServiceVersion(Uri baseUri)
        {
            return DistributorRequest.Send<string>(baseUri, HttpMethod.Get, "version");
        }

        /// <inheritdoc/>
        public bool IsServiceHealthy(Uri baseUri)
        {
            return DistributorRequest.Send<bool>(baseUri, HttpMethod.Get, "health");
        }

        /// <inheritdoc/>
        public IDictionary<Tuple<string, string>, string[][]> PoolFeatures(Uri baseUri)
        {
            // Licenses are grouped by product and version. For example, (Demo, 1.0, [a]), (Demo,
            // 1.0, [a, b]) and (Other, 2, [c]) give (Demo, 1.0) mapped to [[a], [a, b]] and
            // (Other, 2) mapped to [[c]].
            return DistributorRequest.Send<PoolLicense[]>(baseUri, HttpMethod.Get, "pool")
                .GroupBy(license => Tuple.Create(license.Product, license.Version))
                .ToDictionary(licenses => licenses.Key, licenses => licenses.Select(license => license.Features).ToArray());
        }
    }
}
