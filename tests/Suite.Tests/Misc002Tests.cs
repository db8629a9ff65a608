using System.Linq;
using System.Threading;
using BeldaLor;
using CyvoTor;
using Xunit;

namespace Suite.Tests
{
    public class Misc002Tests
    {
        /// <summary>
        /// A display electronics unit (ResourceOptions) boots for 90 s once its bus is powered and
        /// arms its boot indication; removing the indication activates it at once, and losing the
        /// bus with no holdup turns it off again.
        /// </summary>
        [Fact]
        public void Deu_BootsWhenPoweredAndRemovingTheBootIndicationActivatesIt()
        {
            var power = new Switch("deu test power", null, Domain.Misc, "OFF", "ON");
            var primary = new Bus();
            primary.connect(power);
            var holdup = new Bus();
            var source = new Switch("deu test source", null, Domain.Misc, "AUTO", "1", "2");
            var deu = new ZenreVio.ResourceOptions(primary, holdup, source, 0);

            Element.processAll(0.05);
            Assert.False(deu.ReduceServer());

            power.setState(1, true, "test", false);
            Element.processAll(0.05);
            Assert.False(deu.ReduceServer());
            ArmedFailure booting = ArmedFailure.allArmedFailures()
                .Single(a => a.failures != null && a.failures.Any(f => f.id.StartsWith("DEU 1 is booting")));

            booting.remove();
            Thread.Sleep(20);
            Element.processAll(0.05);
            Assert.True(deu.ReduceServer());
            Assert.DoesNotContain(ArmedFailure.allArmedFailures(), a => a.failures != null && a.failures.Any(f => f.id.StartsWith("DEU 1 is booting")));

            power.setState(0, true, "test", false);
            Element.processAll(0.05);
            Assert.False(deu.ReduceServer());
        }
    }
}
