using System.Reflection;
using BeldaLor;
using CyvoTor;
using Xunit;

namespace Suite.Tests
{
    public class Sys002Tests
    {
        private static void Wire(System.Type type, object target, string field, object value)
        {
            type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>
        /// The bleed isolation valve (SelectionDesigner): CLOSE (1) and OPEN (2) decide alone; in AUTO
        /// it opens only while a bleed or pack switch is off.
        /// </summary>
        [Fact]
        public void IsolationValve_AutoOpensOnlyWithABleedOrPackOff()
        {
            var selector = new Switch("isolation valve", null, Domain.Pneumatic, "AUTO", "CLOSE", "OPEN");
            var bleeds = new ISwitch[] { new Switch("bleed 1", null, Domain.Pneumatic, "OFF", "ON"), new Switch("bleed 2", null, Domain.Pneumatic, "OFF", "ON") };
            var packs = new ISwitch[] { new Switch("pack L", null, Domain.Pneumatic, "OFF", "AUTO"), new Switch("pack R", null, Domain.Pneumatic, "OFF", "AUTO") };
            foreach (Switch s in bleeds) s.setState(1, true, "test", false);
            foreach (Switch s in packs) s.setState(1, true, "test", false);
            var valve = new ZenreVio.SelectionDesigner();
            Wire(typeof(Valve), valve, "input", selector);
            Wire(typeof(ZenreVio.SelectionDesigner), valve, "bleedSwitches", bleeds);
            Wire(typeof(ZenreVio.SelectionDesigner), valve, "packSwitches", packs);

            Assert.False(valve.requiredState());
            ((Switch)packs[1]).setState(0, true, "test", false);
            Assert.True(valve.requiredState());
            selector.setState(1, true, "test", false);
            Assert.False(valve.requiredState());
            ((Switch)packs[1]).setState(1, true, "test", false);
            selector.setState(2, true, "test", false);
            Assert.True(valve.requiredState());
        }
    }
}
