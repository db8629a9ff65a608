using System.Collections.Generic;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;
using FSUIPC;

namespace ZenreVio
{
    /// <summary>
    /// The FSUIPC link the FSUIPC adapter (DriveManager) and its helpers read the simulator
    /// through: it opens when asked and drops on an FSUIPC error. What it learns of the simulator
    /// at the other end is in no file, so it answers for a local simulator that takes the
    /// module's events, the defaults its callers start from. Its configurator (PageInvoker) adds
    /// it to the hardware drivers, which keep the link open.
    /// </summary>
    internal sealed class BitmapSite : IHardwareImplementor
    {
        /// <summary>Whether the link is open.</summary>
        public static bool sessionDisposed => FSUIPCConnection.IsOpen;

        /// <summary>Opens the link when it is not open; a simulator that does not answer leaves it closed.</summary>
        public static void PublishActivity()
        {
            if (FSUIPCConnection.IsOpen)
                return;
            try
            {
                FSUIPCConnection.Open();
            }
            catch (FSUIPCException)
            {
            }
        }

        /// <summary>Drops the link (after an FSUIPC error).</summary>
        public static void ExitSelection()
        {
            FSUIPCConnection.Close();
        }

        /// <summary>Whether the simulator is reached over the network, where the adapter opens no second (SimConnect) link.</summary>
        public static bool OrderVector() => false;

        /// <summary>Whether the simulator takes the module's events (PartitionScope.keywordsMap).</summary>
        public static bool Find() => true;

        /// <summary>Which of the two simulator families the second link names itself for.</summary>
        public static bool SavePage() => true;

        public TreeNode identification()
        {
            return new TreeNode("FSUIPC");
        }

        public IEnumerable<string> buildHardwareList()
        {
            yield break;
        }

        public bool hardwareReady() => sessionDisposed;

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

        public void close() => ExitSelection();

        public void fastProcess()
        {
        }

        public void process() => PublishActivity();
    }
}
