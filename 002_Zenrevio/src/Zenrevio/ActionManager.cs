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
    internal sealed class ActionManager : IdleHardwareImplementor
    {
        /// <summary>The one driver, which the configurator hands the hardware layer while enabled.</summary>
        internal static ActionManager DisableActivity { get; } = new ActionManager();

        private ActionManager()
        {
        }

        public override TreeNode identification()
        {
            return new TreeNode(WindowDictionary.parentNames);
        }

        public override bool hardwareReady() => false;
    }
}
