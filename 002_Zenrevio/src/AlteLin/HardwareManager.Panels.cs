// The members of HardwareManager that its interfaces (the hardware layer of CyvoTor, which the other
// versions named IPanelView, IAddressSource and IHardwareBridge) and the indicator search ask for and
// that are in no source file. The manager stands for all its panels: each call goes on to them.
using System.Collections.Generic;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace AlteLin
{
    public partial class HardwareManager
    {
        public TreeNode identification()
        {
            TreeNode node = new TreeNode(GetKind());
            foreach (IHardwareImplementor panel in panels)
            {
                node.Nodes.Add(panel.identification());
            }
            return node;
        }

        public bool hardwareReady()
        {
            return panels.TrueForAll(x => x.hardwareReady());
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
            panels.ForEach(x => x.setIndicatorIntensities(indicatorIntensities));
        }

        public void setDimMode(bool mode)
        {
            panels.ForEach(x => x.setDimMode(mode));
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
            panels.ForEach(x => x.setPowerEnable(address, power, backLight));
        }

        public void setLightTest(bool test)
        {
            panels.ForEach(x => x.setLightTest(test));
        }

        public void close()
        {
            panels.ForEach(x => x.close());
        }

        public void fastProcess()
        {
            panels.ForEach(x => x.fastProcess());
        }

        public void process()
        {
            panels.ForEach(x => x.process());
        }

        public void notifyHardwareChanged()
        {
            Refreshed?.Invoke();
        }

        public void notifyInput(HardwareAddress address, int on)
        {
            IndicatorChanged?.Invoke(address, on);
        }

        public void notifyInputAnalog(HardwareAddress address, HardwareAddress addressReverse, double value)
        {
            LinkChanged?.Invoke(address, addressReverse, value);
        }

        /// <summary>
        /// Lights the indicators at <paramref name="lit"/> and puts out those at <paramref name="dark"/>,
        /// each through the providers of its device.
        /// </summary>
        public void SetAddressRange(HardwareAddress[] lit, HardwareAddress[] dark)
        {
            foreach (HardwareAddress address in dark)
            {
                setIndicator(address, false);
            }
            foreach (HardwareAddress address in lit)
            {
                setIndicator(address, true);
            }
        }

        private void setIndicator(HardwareAddress address, bool on)
        {
            if (address.family == null || !providersByDevice.ContainsKey(address.family))
            {
                return;
            }
            foreach (INormalHardwareImplementor provider in providersByDevice[address.family])
            {
                provider.setOutput(address, on);
            }
        }
    }
}
