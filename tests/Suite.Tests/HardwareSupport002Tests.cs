using System.Linq;
using System.Xml.Linq;
using CyvoTor;
using Xunit;
using ZenreVio;

namespace Suite.Tests
{
    public class HardwareSupport002Tests
    {
        /// <summary>
        /// The Flight Illusion and GoFlight modules of the hardware setup: whatever the loaded setup
        /// says, both the loaded element and the setup written back (the settings' hardware part)
        /// combine altitude and speed; the port is kept, and while disabled no driver starts.
        /// </summary>
        [Fact]
        public void FlightIllusionAndGoFlight_TheSetupAlwaysCombinesAltitudeAndSpeed()
        {
            var flightIllusion = XElement.Parse("<flightIllusionPort enabled=\"false\" port=\"COM3\" altSpeedCombined=\"false\" />");
            var goflight = XElement.Parse("<goflightSupport enabled=\"false\" port=\"COM4\" altSpeedCombined=\"false\" />");

            DiskSet.loadHardware(new XElement("hardware", flightIllusion, goflight));

            Assert.Equal("true", flightIllusion.Attribute("altSpeedCombined").Value);
            Assert.Equal("true", goflight.Attribute("altSpeedCombined").Value);
            XElement saved = Hal.instance.getConfig();
            Assert.Equal("COM3", saved.Element("flightIllusionPort").Attribute("port").Value);
            Assert.Equal("true", saved.Element("flightIllusionPort").Attribute("altSpeedCombined").Value);
            Assert.Equal("COM4", saved.Element("goflightSupport").Attribute("port").Value);
            Assert.Equal("true", saved.Element("goflightSupport").Attribute("altSpeedCombined").Value);
            Assert.DoesNotContain("flightIllusion", Hal.instance.getActiveDrivers());
            Assert.DoesNotContain("goflight", Hal.instance.getActiveDrivers());
        }

        /// <summary>
        /// A hardware address as the settings dialog copies it and the cockpit setup saves and loads
        /// it, on a machine whose decimal separator is a comma: its type and its augmentation 1.5 come
        /// back.
        /// </summary>
        [Fact]
        public void HardwareAddress_CopiedSavedAndLoadedKeepsTypeAndAugmentation()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var address = new HardwareAddress("TEST", "S1", 2) { ElementType = IOElementType.ANALOG, Augmentation = 1.5 };
                var loaded = new HardwareAddress(new HardwareAddress(address).ToXml());
                Assert.Equal(IOElementType.ANALOG, loaded.ElementType);
                Assert.Equal(1.5, loaded.Augmentation);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
