/*
 * Demonstrates the Distributor client against a running service whose base uri is the first
 * argument. It configures an agent for one vendor so that discovery yields that uri and the named
 * user is the operating-system user. It then probes the service and prints the pooled feature
 * sets. Next it acquires features for product Demo 1.0 through a selector, lists the checkouts the
 * service offers and tries to check out the first one for seven days. Finally it reports whether a
 * stored, unexpired checkout is held. Request failures while acquiring and a refused checkout are
 * printed instead of ending the program.
 */
namespace Jalvavel.Agent.Distributor.Example
{
    using System;
    using System.Linq;
    using Jalvavel.Agent.Configuration;

    /// <summary>
    /// Asks a Distributor for licenses: <c>dotnet run --project example -- http://127.0.0.1:5087/</c>.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example.
        /// </summary>
        /// <param name="args">The Distributor's base uri.</param>
        public static void Main(string[] args)
        {
            // Without an argument, args[0] throws IndexOutOfRangeException, and a malformed uri
            // makes the Uri constructor throw UriFormatException.
            var baseUri = new Uri(args[0]);
            var agent = AgentContext.For("Demo Vendor");
            agent.Configure(x => x
                .WithDistributor(d => d.WithDiscovery(() => baseUri)
                                       .WithNamedUser(() => Environment.UserName)
                                       .CompleteWithDefaults())
                .CompleteWithDefaults());

            var distributors = agent.CreateDistributorsContext();
            // CanConnect only asks for the service version, so this catches an unreachable service
            // but not a wrong vendor; the vendor is checked inside each later Connect.
            if (!distributors.CanConnect(baseUri))
            {
                Console.WriteLine("Cannot connect to the Distributor at {0}", baseUri);
                return;
            }

            Console.WriteLine("Vendor: {0}", distributors.VendorName(baseUri));
            Console.WriteLine("Service version: {0}", distributors.ServiceVersion(baseUri));
            Console.WriteLine("Healthy: {0}", distributors.IsServiceHealthy(baseUri));
            // Each key pairs a product name with a version, and each value holds one feature array
            // per pool license.
            foreach (var product in distributors.PoolFeatures(baseUri))
            {
                foreach (var features in product.Value)
                {
                    Console.WriteLine("Pool: {0} {1}: {2}", product.Key.Item1, product.Key.Item2, string.Join(", ", features));
                }
            }

            var distributed = agent.ProductContextFor("Demo", "1.0").CreateDistributedContext();
            try
            {
                // The selector sees the pool's feature sets for Demo 1.0 and sends the first as
                // its request; the service's answer, not the selection, becomes Features.
                distributed.Acquire(offered =>
                {
                    foreach (var features in offered)
                    {
                        Console.WriteLine("Offered to Demo 1.0: {0}", string.Join(", ", features));
                    }

                    return offered.First();
                });
                Console.WriteLine("Features granted: {0}", string.Join(", ", distributed.Features));
            }
            catch (DistributorRequestException e)
            {
                Console.WriteLine("Features refused: {0}", e.InnerException.Message);
            }

            var available = distributed.Checkout.AvailableNow();
            foreach (var checkout in available)
            {
                Console.WriteLine("Checkout offered: {0} until {1:u}", checkout.Id, checkout.AvailableUntil);
            }

            try
            {
                available.First().Acquire(DateTime.Now.AddDays(7));
                Console.WriteLine("Checked out: {0}", string.Join(", ", distributed.Features));
            }
            catch (NoLongerAvailableException e)
            {
                Console.WriteLine("Checkout declined: {0}", e.Message);
            }

            ICheckout current;
            // This is also false when checkout is disabled or the stored checkout has expired.
            Console.WriteLine("Checkout held: {0}", distributed.Checkout.TryGetCurrent(out current));
        }
    }
}
