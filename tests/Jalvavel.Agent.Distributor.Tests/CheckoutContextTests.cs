namespace Jalvavel.Agent.Distributor.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using Jalvavel.Agent.Configuration;
    using Jalvavel.Agent.Configuration.Internal;
    using Xunit;

    public class CheckoutContextTests
    {
        [Fact]
        public void OffersComeFromThePoolAndTheDeclinedCheckoutHoldsNothing()
        {
            using (var distributor = new StandIn())
            {
                var context = DistributedContextTests.Distributed("Demo Vendor", () => distributor.BaseUri, () => "alice");

                var available = context.Checkout.AvailableNow();

                Assert.Equal(new[] { "demo-standard", "demo-professional" }, available.Select(checkout => checkout.Id));
                Assert.InRange(available[0].AvailableUntil, DateTime.UtcNow.AddDays(7).AddMinutes(-1), DateTime.UtcNow.AddDays(7));
                Assert.InRange(available[1].AvailableUntil, DateTime.UtcNow.AddDays(14).AddMinutes(-1), DateTime.UtcNow.AddDays(14));
                Assert.Throws<NoLongerAvailableException>(() => available[0].Acquire(DateTime.Now.AddDays(7)));
                ICheckout current;
                Assert.False(context.Checkout.TryGetCurrent(out current));
                Assert.Empty(context.Features);
            }
        }

        [Fact]
        public void DisabledStorageOrCheckoutTurnsCheckoutOff()
        {
            using (var distributor = new StandIn())
            {
                var agent = AgentContext.For("Demo Vendor");
                // Storage is disabled while checkout is left on, which the next assertions expect
                // to make both checkout calls throw rather than return empty results.
                agent.Configure(x => x.DisableStorage()
                    .WithDistributor(d => d.WithDiscovery(() => distributor.BaseUri).CompleteWithDefaults())
                    .CompleteWithDefaults());
                var withoutStorage = agent.ProductContextFor("Demo", "1.0").CreateDistributedContext().Checkout;
                ICheckout current;

                Assert.Throws<CheckoutRequiresStorageException>(() => withoutStorage.AvailableNow());
                Assert.Throws<CheckoutRequiresStorageException>(() => withoutStorage.TryGetCurrent(out current));

                // The same agent is configured again with storage left on and checkout disabled.
                // The test relies on a context created after this call using the new
                // configuration, in which checkout answers empty instead of throwing.
                agent.Configure(x => x
                    .WithDistributor(d => d.DisableCheckout().WithDiscovery(() => distributor.BaseUri).CompleteWithDefaults())
                    .CompleteWithDefaults());
                var withoutCheckout = agent.ProductContextFor("Demo", "1.0").CreateDistributedContext().Checkout;

                Assert.Empty(withoutCheckout.AvailableNow());
                Assert.False(withoutCheckout.TryGetCurrent(out current));
            }
        }

        [Fact]
        public void StoredCheckoutThatDoesNotReadFails()
        {
            // A vendor name unique to each run keeps this folder under local application data
            // apart from other runs and from anything already there, since the finally block
            // deletes it recursively.
            var vendorName = "Test Vendor " + Guid.NewGuid();
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), vendorName);
            Directory.CreateDirectory(folder);
            try
            {
                // The file name pairs the Demo product and 1.0 version that Distributed uses, and
                // its text is not JSON, so reading it is expected to fail.
                File.WriteAllText(Path.Combine(folder, "Demo 1.0.checkout"), "not a checkout");
                // Discovery yields null: the expected failure comes from the stored file, not from
                // any Distributor.
                var context = DistributedContextTests.Distributed(vendorName, () => null, () => "alice");
                ICheckout current;

                // With exactOnly false, the inner exception may be JsonException or any type
                // derived from it.
                Assert.IsType<System.Text.Json.JsonException>(Assert.Throws<CheckoutStorageAccessException>(() => context.Checkout.TryGetCurrent(out current)).InnerException, false);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
