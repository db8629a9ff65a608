/*
 * Registers a hardware family reached over the network: it sets a default port, shows itself only
 * when a driver license check passes, and creates a SymbolStream for the configured endpoint when
 * enabled. It offers no port options and asks for no gate selector.
 */
using System.Collections.Generic;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class TextFileProvider : CyvoTor.IPAddressConfigurator
    {
        public TextFileProvider()
        {
            base.defaultPort = 45400;
        }

        public override bool visible
        {
            get
            {
                // The entry stays hidden from configuration unless this licensing check passes.
                return CyvoTor.Hal.isDriverLicensed(CyvoTor.LicensedDrivers.ProSimPM);
            }
        }

        public override string configDescription
        {
            get
            {
                return NetworkConverter.AttachTemplate(53931);
            }
        }

        public override string Family
        {
            get
            {
                return TextFileProvider.parentNames;
            }
        }

        public override string xmlName
        {
            get
            {
                return NetworkConverter.AttachTemplate(53990);
            }
        }

        public override CyvoTor.IHardwareImplementor createImplementor(int instance)
        {
            // Returns null when the entry is disabled or has no endpoint, so no implementor is
            // created for that instance.
            if (base.enabled)
            {
                System.Net.IPEndPoint endpoint = base.endpoint;
                if (endpoint != null)
                {
                    return new SymbolStream(endpoint);
                }
            }
            return null;
        }

        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry)
        {
            return CyvoTor.GateSelectorEnum.NONE;
        }

        /// <summary>
        /// Yields nothing, so getPortOptions always returns an empty sequence, whatever the element
        /// type.
        /// </summary>
        public static IEnumerable<PortOption> ShowTreeNode(CyvoTor.IOElementType parentVersion)
        {
            yield break;
        }

        public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, CyvoTor.IOElementType type)
        {
            return TextFileProvider.ShowTreeNode(type);
        }

        /// <summary>
        /// Initialized from the same template call as xmlName, so Family and xmlName return the
        /// same text.
        /// </summary>
        public static string parentNames = NetworkConverter.AttachTemplate(53990);
    }
}
