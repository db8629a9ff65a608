// The members of HardwareManager that DeviceElement's light test and setup calls use and that are in
// no source file. No instance exists,
// so allHardware() is empty and the loops over it do nothing. The driver bodies (what lighting,
// extinguishing or re-sending the outputs does on a device) are in no source: they stay empty here.
using System.Collections.Generic;

namespace AlteLin
{
    public partial class HardwareManager
    {
        private static readonly List<HardwareManager> hardware = new List<HardwareManager>();

        /// <summary>The hardware the diagnostics switch powers.</summary>
        public static HardwareManager Current { get; private set; }

        /// <summary>True while the device answers.</summary>
        public bool connected;

        public static IEnumerable<HardwareManager> allHardware()
        {
            return hardware.ToArray();
        }

        /// <summary>Looks for attached hardware again (after setup).</summary>
        public static void discover()
        {
        }

        public void SetPowered(bool powered)
        {
        }

        /// <summary>Lights every output for the lights test.</summary>
        public void calibrateLights()
        {
        }

        /// <summary>Sends every output again (after the lights test).</summary>
        public void updateCalibration(bool all)
        {
        }

        /// <summary>Turns every output off (while the setup is open).</summary>
        public void extinguishAll()
        {
        }
    }
}
