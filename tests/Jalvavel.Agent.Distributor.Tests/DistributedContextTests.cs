/*
 * Tests acquiring features through a distributed product context and the checks made before any
 * feature request. Distributed is the shared helper, also used by the checkout tests. It
 * configures a fresh agent for a vendor with the given discovery and named user and returns the
 * context of product Demo 1.0.
 */
namespace Jalvavel.Agent.Distributor.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jalvavel.Agent.Configuration;
    using Xunit;

    public class DistributedContextTests
    {
        internal static IDistributedContext Distributed(string vendorName, Func<Uri> discover, Func<string> namedUser)
        {
            var agent = AgentContext.For(vendorName);
            agent.Configure(x => x
                .WithDistributor(d => d.WithDiscovery(discover).WithNamedUser(namedUser).CompleteWithDefaults())
                .CompleteWithDefaults());
            return agent.ProductContextFor("Demo", "1.0").CreateDistributedContext();
        }

        [Fact]
        public void AcquireOffersThisProductsPoolAndTheRefusalLeavesNoFeatures()
        {
            using (var distributor = new StandIn())
            {
                var context = Distributed("Demo Vendor", () => distributor.BaseUri, () => "alice");
                var updated = false;
                context.FeaturesUpdated += (sender, e) => updated = true;
                ISet<string>[] offered = null;

                Assert.Throws<DistributorRequestException>(() => context.Acquire(sets => (offered = sets).First()));

                // Each offered set is sorted and joined with spaces, so the check does not depend
                // on set order. Only the three Demo 1.0 sets are expected, not the Viewer 2.1 set
                // from the same pool.
                Assert.Equal(new[] { "Editor", "Editor Reports", "Editor Reports Sharing" }, offered.Select(set => string.Join(" ", set.OrderBy(f => f))));
                // A refused request must leave no features and must not raise FeaturesUpdated.
                Assert.Empty(context.Features);
                Assert.False(updated);
            }
        }

        [Fact]
        public void AcquireFailsOnNoDistributorAnotherVendorOrAnInvalidNamedUser()
        {
            using (var distributor = new StandIn())
            {
                Func<ISet<string>[], IEnumerable<string>> first = sets => sets.First();

                Assert.Throws<NoDistributorException>(() => Distributed("Demo Vendor", () => null, () => "alice").Acquire(first));
                Assert.Throws<DistributorIntegrityException>(() => Distributed("Other Vendor", () => distributor.BaseUri, () => "alice").Acquire(first));
                Assert.Null(Assert.Throws<NotLicnesedInvalidNamedUserException>(() => Distributed("Demo Vendor", () => distributor.BaseUri, () => null).Acquire(first)).InnerException);

                var thrown = new InvalidOperationException();
                // When the named user function throws, that same exception instance is expected as
                // the inner exception.
                var invalid = Assert.Throws<NotLicnesedInvalidNamedUserException>(() => Distributed("Demo Vendor", () => distributor.BaseUri, () => { throw thrown; }).Acquire(first));
                Assert.Same(thrown, invalid.InnerException);
            }
        }
    }
}
