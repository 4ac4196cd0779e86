namespace Jalvavel.Agent.Distributor.Tests
{
    using System;
    using Jalvavel.Agent.Configuration;
    using Xunit;

    public class DistributorsContextTests
    {
        private readonly IDistributorsContext context = AgentContext.For("Demo Vendor").CreateDistributorsContext();

        [Fact]
        public void AsksTheDistributorAboutItselfAndItsPool()
        {
            using (var distributor = new StandIn())
            {
                Assert.True(this.context.CanConnect(distributor.BaseUri));
                Assert.Equal("Demo Vendor", this.context.VendorName(distributor.BaseUri));
                Assert.Equal("1.0.0", this.context.ServiceVersion(distributor.BaseUri));
                Assert.True(this.context.IsServiceHealthy(distributor.BaseUri));

                var pool = this.context.PoolFeatures(distributor.BaseUri);
                Assert.Equal(2, pool.Count);
                Assert.Equal(new[] { new[] { "Editor" }, new[] { "Editor", "Reports" }, new[] { "Editor", "Reports", "Sharing" } }, pool[Tuple.Create("Demo", "1.0")]);
                Assert.Equal(new[] { new[] { "View", "Print" } }, pool[Tuple.Create("Viewer", "2.1")]);
            }
        }

        [Fact]
        public void DistributorThatIsNotThereCannotConnectAndFailsQueries()
        {
            // Nothing listens on this port once FreeLoopbackUri has stopped its listener, so
            // connecting fails and a query is expected to throw DistributorRequestException.
            var baseUri = StandIn.FreeLoopbackUri();

            Assert.False(this.context.CanConnect(baseUri));
            Assert.Throws<DistributorRequestException>(() => this.context.VendorName(baseUri));
        }

        [Fact]
        public void DistributorWhosePoolDoesNotReadIsUnhealthy()
        {
            using (var distributor = new StandIn("missing-pool.json"))
            {
                Assert.True(this.context.CanConnect(distributor.BaseUri));
                Assert.False(this.context.IsServiceHealthy(distributor.BaseUri));
                Assert.Throws<DistributorRequestException>(() => this.context.PoolFeatures(distributor.BaseUri));
            }
        }
    }
}
