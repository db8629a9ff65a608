/*
 * Describes a circuit breaker device that talks over UDP. loadConfig fills in a hub port and a
 * list of remote IP addresses, createImplementor passes both to a new CircuitBreakerDevice for a
 * port, and createConfig writes the list back after the base class nodes. The provider is enabled
 * only while the startup hook's GearAuralEnabled setting is on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using CyvoTor;

class CircuitBreakerProvider : UdpHubProviderBase
{
    public override       string           DisplayName() => "FSC CircuitBreakers";
    public override       string           ProviderName() => "fscCircuitBreakers";
    public override       string           ProviderId() => "fscCircuitBreakers";
    public override       bool             IsEnabled2  => StartupHook.Instance4.GearAuralEnabled;
    public override       bool             IsAvailable  => true;

    public CircuitBreakerProvider () : base()
    {
        remoteAddresses = new List<IPAddress>();
    }

    public override IPanelView createImplementor(int port)
    {
        return new Devices.CircuitBreakerDevice(port,
            remoteAddresses.Select(address => address.ToString()),
            udpHubPort, false);
    }

    public override void Reset() { }

    public override void loadConfig(XElement config)
    {
        // The current port string is the fallback passed to nText, and whatever text results must
        // be a whole number from 0 to 65535 or ushort.Parse throws.
        udpHubPort = ushort.Parse(config.nText("udpHubPort", udpHubPort.ToString()));

        foreach(var remote in config.Element("remotes").Descendants("remote")) {
            if(!remoteAddresses.Any(address => address.ToString() == remote.Value))
                remoteAddresses.Add(IPAddress.Parse(remote.Value));
        }
    }

    public override IEnumerable<XElement> createConfig()
    {
        foreach (var base_config_node in base.createConfig()) {
            yield return base_config_node;
        }

        yield return new XElement("remotes",
            remoteAddresses.Select(address => new XElement("remote", address.ToString()))
        );
    }

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry) => CyvoTor.GateSelectorEnum.DROPDOWN;

    public override IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool isInput, IOElementType elementType)
    {
        // Only binary outputs whose type name contains 33 or 115 get the four power choices; for
        // every other entry the sequence is empty.
        if (entry.hardwareType == IOElementType.OutputBinary && (entry.typeName.Contains("33") || entry.typeName.Contains("115"))) {
            yield return new PortOption { code = 30, name = "33V AC" };
            yield return new PortOption { code = 31, name = "33V DC" };
            yield return new PortOption { code = 1, name = "115V AC" };
            yield return new PortOption { code = 20, name = "115/400Hz" };
        }
    }
}
