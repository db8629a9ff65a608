/*
 * Abstract module base that fills the configuration and control members with empty results: no
 * controls, no config elements and false from updateFromControls.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;

namespace AlteLin
{
    public abstract class NullHardwareModule : HardwareModuleBase
    {
        public override Control[] getControls(int instance)
        {
            return null;
        }

        //don't need to do anything here, but we need to implement it because HardwareModuleBase
        public override void loadConfig(XElement element)
        {
        }

        public override bool updateFromControls()
        {
            return false;
        }

        /// <summary>
        /// Returns null rather than an empty sequence, so enumerating the result without a null
        /// check throws.
        /// </summary>
        public override IEnumerable<XElement> createConfig()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected NullHardwareModule()
        {
        }
    }
}
