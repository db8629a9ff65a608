using System.Collections.Generic;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// The driver of the link to external cockpit setup software (WindowDictionary's "CockpitSetup"
    /// entry): one shared instance, whose serial and TCP settings are WindowDictionary's statics.
    /// What it exchanges with that software is in no source, so it opens no link and serves no
    /// hardware.
    /// </summary>
    internal sealed class ActionManager : IHardwareImplementor
    {
        /// <summary>The one driver, which the configurator hands the hardware layer while enabled.</summary>
        internal static ActionManager DisableActivity { get; } = new ActionManager();

        private ActionManager()
        {
        }

        public TreeNode identification()
        {
            return new TreeNode(WindowDictionary.parentNames);
        }

        public IEnumerable<string> buildHardwareList()
        {
            yield break;
        }

        public bool hardwareReady() => false;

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

        public void close()
        {
        }

        public void fastProcess()
        {
        }

        public void process()
        {
        }
    }
}
