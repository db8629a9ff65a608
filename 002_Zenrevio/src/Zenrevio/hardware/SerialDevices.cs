using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace ZenreVio.hardware
{
    /// <summary>
    /// The driver a configurator of this folder creates: it opens the serial port set for its
    /// instance (38400 baud, as the main version's serial panels) and reports whether it is open.
    /// No file gives the devices' protocols, so it sends and reads nothing.
    /// </summary>
    internal abstract class SerialPortDevice : RS232, IHardwareImplementor
    {
        private readonly string name;

        protected SerialPortDevice(SerialPortConfigBase support, int instance)
        {
            name = support.Name();
            enable(support.comport(instance), name, 38400, 8, Parity.None, StopBits.One);
        }

        public TreeNode identification()
        {
            return getInfoNode();
        }

        public IEnumerable<string> buildHardwareList()
        {
            yield return name + " " + port;
        }

        public bool hardwareReady()
        {
            return isEnabled;
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
        }

        public void setDimMode(bool mode)
        {
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        public void setLightTest(bool test)
        {
        }

        public void fastProcess()
        {
        }

        public void process()
        {
        }
    }

    internal sealed class FlightIllusionSerial : SerialPortDevice
    {
        public FlightIllusionSerial(FlightIllusionSupport support, int port) : base(support, port)
        {
        }
    }

    internal sealed class FsbusSerial : SerialPortDevice
    {
        public FsbusSerial(FsbusSupport support, int port) : base(support, port)
        {
        }
    }

    internal sealed class GoflightSerial : SerialPortDevice
    {
        public GoflightSerial(GoFlightSupport support, int port) : base(support, port)
        {
        }
    }

    internal sealed class ICSSerial : SerialPortDevice
    {
        public ICSSerial(icsPort support, int port) : base(support, port)
        {
        }
    }
}
