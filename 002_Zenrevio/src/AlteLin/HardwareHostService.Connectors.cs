// What the hardware manager reads from the remote connectors (HardwareManager.cs), in no source file:
// each one asks every subscribed session's connector, as getAdvancedConfigData does.
using System.Collections.Generic;
using System.Linq;
using CyvoTor;

namespace AlteLin
{
    public partial class HardwareHostService
    {
        private static List<HardwareHostService> subscribedSessions()
        {
            lock (instances)
            {
                return instances.FindAll(x => x.subscribed && x.client != null);
            }
        }

        /// <summary>The hardware entries of every subscribed connector.</summary>
        public static IEnumerable<HardwareEntry> GetEntries()
        {
            return subscribedSessions().SelectMany(x => x.client.getHardwareEntries() ?? new HardwareEntry[0]).ToList();
        }

        /// <summary>The hardware entries of one driver family, from every subscribed connector.</summary>
        public static IEnumerable<HardwareEntry> GetDeviceEntries(string family)
        {
            return subscribedSessions().SelectMany(x => x.client.getHardwareEntriesByFamily(family) ?? new HardwareEntry[0]).ToList();
        }

        /// <summary>The hardware list of every subscribed connector.</summary>
        public static IEnumerable<string> GetNames()
        {
            return subscribedSessions().SelectMany(x => x.client.buildHardwareList() ?? new string[0]).ToList();
        }

        /// <summary>The indicator addresses of every subscribed connector.</summary>
        public static IEnumerable<HardwareAddress> GetIndicatorAddresses()
        {
            return subscribedSessions().SelectMany(x => x.client.getAllIndicator() ?? new HardwareAddress[0]).ToList();
        }
    }
}
