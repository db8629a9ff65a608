/*
 * Describes a serial-port TQ device. loadConfig reads a variable map, production serials, a name
 * suffix and two flags, and createConfig writes the same values back after the base class nodes.
 * createImplementor passes these values to a new TqDevice. The suffix and both flags are static,
 * so a load on any instance changes them for every instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Utilities;
using CyvoTor;

/// <summary>
/// FSC Implementor
/// </summary>
class TqProvider : SerialPortConfigBase
{
    public override bool IsAvailable => true;
    private static string suffix  = "FSC_TQ";
    static bool showFlightControlConfirmation  = false;

    static bool changeServosOnGround = false;

    /// <summary>
    /// Creates the FSC TQ Device
    /// </summary>
    /// <param name="port">com port number</param>
    /// <returns>
    /// device object
    /// </returns>
    public override IPanelView createImplementor(int port)
    {
        // productionSerial is a comma-separated list; empty pieces are dropped but spaces are
        // kept, so "A1,,B2," yields A1 and B2, and " B2" would keep its leading space.
        return new Devices.TqDevice(
            port: port,
            suffix: suffix,
            fscvars: fscVars,
            showFlightControlConfirmation: showFlightControlConfirmation,
            changeServosOnGround: changeServosOnGround,
            productionSerials: productionSerial.Split(',')
                .Where(serial => !string.IsNullOrEmpty(serial))
        );
    }

    public override void Reset() { }

    /// <summary>
    /// Loads the device's specific config
    /// </summary>
    /// <param name="config">device's configuration node</param>
    public override void loadConfig(XElement config)
    {
        fscVars = config.Element("vars").nDescendantsMap(true);
        productionSerial = config.nText("productionSerial", productionSerial);
        suffix = config.nText("suffix", suffix);
        // Only the exact text true sets a flag, and any other text such as True or 1 leaves it
        // false; createConfig writes these bools as true or false, so a saved config loads back
        // the same.
        changeServosOnGround = config.nText("changeServosOnGround") == "true";
        showFlightControlConfirmation = config.nText("showFlightControlConfirmation") == "true";
    }

    /// <summary>
    /// Creates the device's specific config
    /// </summary>
    /// <returns>Device's configuration node</returns>
    public override IEnumerable<XElement> createConfig()
    {
        foreach (var base_config_node in base.createConfig()) {
            yield return base_config_node; 
        }

        var vars = new XElement("vars");
        // Each map key becomes an element name, so a key that is not a valid XML name makes
        // XElement throw.
        foreach (var varId in fscVars) vars.Add(new XElement(varId.Key, varId.Value));
        yield return vars;
        yield return new XElement("productionSerial", productionSerial);
        yield return new XElement("showFlightControlConfirmation", showFlightControlConfirmation);
        yield return new XElement("changeServosOnGround", changeServosOnGround);
        yield return new XElement("suffix", suffix);
    }

    public override string DisplayName() => "FSC/Poldragonet TQ (Beta)";

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry) => CyvoTor.GateSelectorEnum.DROPDOWN;

    public override IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool isInput, IOElementType elementType)
    {
        if(entry.hardwareType == IOElementType.OutputBinary && (entry.typeName.Contains("33") || entry.typeName.Contains("115"))) {
            yield return new PortOption { code = 30, name = "33V AC" };
            yield return new PortOption { code = 31, name = "33V DC" };
            yield return new PortOption { code = 1, name = "115V AC" };
            yield return new PortOption { code = 20, name = "115/400Hz" };
        }
    }

    public override string ProviderId() => "fscTq";

    /// <summary>
    /// Returns the configured suffix, which starts as FSC_TQ, so changing suffix in config also
    /// renames the provider.
    /// </summary>
    public override string ProviderName() => suffix;
}
