/*
 * Configures a UDP output device with a default port of 12345, and builds a DiskHelper bound to
 * the configured endpoint when enabled.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.Win32;

using BeldaLor;
using CyvoTor;
namespace ZenreVio
{
    internal sealed class CommandDesigner : IPAddressConfigurator
    {
        public override string configDescription => NetworkConverter.AttachTemplate(49569);
		public override string Family => NetworkConverter.AttachTemplate(49600);
		public override string xmlName => NetworkConverter.AttachTemplate(49600);
		public CommandDesigner()
        {
            defaultPort = 12345;
        }

        /// <summary>
        /// Returns null when disabled, so no implementor is created. The instance argument is not
        /// used.
        /// </summary>
        public override IHardwareImplementor createImplementor(int instance)
        {
            if (enabled)
            {
                return new DiskHelper(endpoint);
            }
            return null;
        }

        /// <summary>
        /// Returns the enum's default value, zero, for every entry.
        /// </summary>
        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return default(GateSelectorEnum);
        }
    }
}
