using System.Reflection;
using BeldaLor;
using CyvoTor;
using Xunit;

namespace Suite.Tests
{
    public class Server002Tests
    {
        private static void Wire(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>
        /// The alternate flaps drive (RegistryResolver) stepped with the network: it is commanded only
        /// while standby hydraulics are supplied and the arm switch is on; position 1 retracts.
        /// </summary>
        [Fact]
        public void SystemsModel_AlternateFlapsDriveFollowsStandbyHydraulicsAndSwitches()
        {
            var pump = new Switch("stby pump", null, Domain.Hydraulic, "OFF", "ON");
            var stbyHyd = new Element("stby hyd");
            stbyHyd.connect(pump);
            var arm = new Switch("alt flaps arm", null, Domain.Hydraulic, "OFF", "ARM");
            var flaps = new Switch("alt flaps", null, Domain.Hydraulic, "OFF", "UP", "DOWN");
            var drive = new ZenreVio.RegistryResolver();
            Wire(drive, "stbyHyd", stbyHyd);
            Wire(drive, "alterFlapsArm", arm);
            Wire(drive, "alternateFlaps", flaps);

            arm.setState(1, true, "test", false);
            flaps.setState(2, true, "test", false);
            Element.processAll(0.05);
            Assert.False(drive.commanded);

            pump.setState(1, true, "test", false);
            Element.processAll(0.05);
            Assert.True(stbyHyd.isActive());
            Assert.True(drive.commanded);
            Assert.Equal(1, drive.direction);

            flaps.setState(1, true, "test", false);
            Element.processAll(0.05);
            Assert.Equal(-1, drive.direction);

            arm.setState(0, true, "test", false);
            Element.processAll(0.05);
            Assert.False(drive.commanded);
        }
        /// <summary>
        /// A failure armed on the standby hydraulics takes the alternate flaps drive down with it;
        /// resetting the failure brings it back on the next cycle.
        /// </summary>
        [Fact]
        public void Failures_FailedSourceStopsTheDriveUntilReset()
        {
            var pump = new Switch("stby pump 2", null, Domain.Hydraulic, "OFF", "ON");
            var stbyHyd = new Element("stby hyd 2");
            stbyHyd.connect(pump);
            var failure = new Failure("fail.test.stbyhyd", null, new ATA(29), "Standby hydraulics", "Hydraulics", "STBY");
            stbyHyd.addFailure(failure);
            var arm = new Switch("alt flaps arm 2", null, Domain.Hydraulic, "OFF", "ARM");
            var flaps = new Switch("alt flaps 2", null, Domain.Hydraulic, "OFF", "UP", "DOWN");
            var drive = new ZenreVio.RegistryResolver();
            Wire(drive, "stbyHyd", stbyHyd);
            Wire(drive, "alterFlapsArm", arm);
            Wire(drive, "alternateFlaps", flaps);
            pump.setState(1, true, "test", false);
            arm.setState(1, true, "test", false);
            flaps.setState(1, true, "test", false);

            failure.softwareTrigger();
            Element.processAll(0.05);
            Assert.True(stbyHyd.failed);
            Assert.False(drive.commanded);

            failure.reset();
            Element.processAll(0.05);
            Assert.True(drive.commanded);
        }
    }
}
