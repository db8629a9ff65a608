/*
 * Declares hardware driver descriptors that the host reads through overrides: each one supplies an
 * identifier, a display name, a localization key and the gate selector kind its configuration
 * entry needs. The SimSystems and Cymelor drivers also build a panel view implementor from a base
 * address. The Sismo driver keeps static settings shared by all its users, reads its XML
 * configuration and pushes the values into the SismoBoard6020Ovhd singleton. It also writes a
 * brightnessOption config element back out, which loadConfig looks for on the next load.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CyvoTor;
using System.Windows.Forms;
using ObdeTro;
using System;

internal class SimSystemsSupport : NetworkConfigPanel
{
    public override string Id => "simsystems";
    public override string DisplayName => "simsystems";

    public override IPanelView createImplementor(int baseAddress)
    {
        // The implementor gets the base address passed in by the caller and a reference back to
        // this driver.
        return new SimSystemsDisplayImplementor(baseAddress, this, 5);
    }

    public override string LocalizationKey => "SimSystems support";

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        // Returns NONE whatever entry is passed.
        return CyvoTor.GateSelectorEnum.NONE;
    }
}


internal class CymelorSupport : HardwareDriver
{
    public override string Id => "cymelor";
    public override string DisplayName => "Cymelor";

    public override IPanelView createImplementor(int baseAddress)
    {
        return new CymeLorHardwareDisplayImplementor(baseAddress, this, 5);
    }

    public override string LocalizationKey => "Cymelor hardware support";

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        return CyvoTor.GateSelectorEnum.NONE;
    }
}

internal partial class SismoSupport : HardwareDriver
{
    public override string Id => "sismoSupport";

    public static string ModuleKey = "sismo";
    public override string DisplayName => ModuleKey;

    /// <summary>
    /// Brightness byte written out by createConfig; it stays 15 until loadConfig finds a
    /// brightnessOption element.
    /// </summary>
    public static byte ConfigValue = 15;
    public static bool AllowSharing = true;
    public static bool ShowInMenu = true;
    public static bool IsLegacy = false;

    /// <summary>
    /// Maps each MCP course, speed, heading, altitude, vertical speed and EFIS baro/minimums entity
    /// to a GainSetting with a short label; every entry uses the same two numeric arguments.
    /// </summary>
    internal static Dictionary<GlobalEntityEnum, PlaybackSpeedControl.GainSetting> PanelEntries = new Dictionary<GlobalEntityEnum, PlaybackSpeedControl.GainSetting>()
    {
        { GlobalEntityEnum.E_MCP_COURSE1, new PlaybackSpeedControl.GainSetting("CRS1", 3, 10) },
        { GlobalEntityEnum.E_MCP_SPEED, new PlaybackSpeedControl.GainSetting("SPD", 3, 10) },
        { GlobalEntityEnum.E_MCP_HEADING, new PlaybackSpeedControl.GainSetting("HDG", 3, 10) },
        { GlobalEntityEnum.E_MCP_ALT, new PlaybackSpeedControl.GainSetting("ALT", 3, 10) },
        { GlobalEntityEnum.E_MCP_VS, new PlaybackSpeedControl.GainSetting("VS", 3, 10) },
        { GlobalEntityEnum.E_MCP_COURSE2, new PlaybackSpeedControl.GainSetting("CRS2", 3, 10) },
        { GlobalEntityEnum.E_MCP_EFIS1_BARO, new PlaybackSpeedControl.GainSetting("BARO1", 3, 10) },
        { GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS, new PlaybackSpeedControl.GainSetting("MINS1", 3, 10) },
        { GlobalEntityEnum.E_MCP_EFIS2_BARO, new PlaybackSpeedControl.GainSetting("BARO2", 3, 10) },
        { GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS, new PlaybackSpeedControl.GainSetting("MINS2", 3, 10) }
    };

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        // Unlike the other drivers here, Sismo entries ask for a dropdown selector.
        return CyvoTor.GateSelectorEnum.DROPDOWN;
    }

    public override string LocalizationKey => "Sismo ethernet boards support";

    public override bool RequiresConfig => true;

    public override void Reset()
    {
        SismoBoard6020Ovhd.Instance().init();
    }

    public override void loadConfig(XElement config)
    {
        // Single throws unless exactly one config element has a type equal to DisplayName
        // ("sismo"), so this throws even when no brightness element is present.
        XElement xmlConfig = config.Descendants("config").Single(c => c.Attribute("type") != null && c.Attribute("type").Value == DisplayName);
        // SingleOrDefault tolerates a missing brightness element but still throws on duplicates.
        XElement brightnessConfig = config.Descendants("config").SingleOrDefault(c => c.Attribute("type") != null && c.Attribute("type").Value == "brightnessOption");
        // Without a brightness element, the board and ConfigValue keep their previous state.
        if (brightnessConfig != null)
        {
            SismoBoard6020Ovhd.Instance().reconfigured = true;
            // Convert throws if the attribute is missing or not numeric.
            SismoBoard6020Ovhd.Instance().primaryBudAddress = Convert.ToInt32(xmlConfig.Attribute("baseAddress").Value);
            // Values outside 0–255 make Convert.ToByte throw OverflowException, after the
            // reconfigured flag and address are already set.
            ConfigValue = Convert.ToByte(brightnessConfig.Attribute("value").Value);
            SismoBoard6020Ovhd.Instance().lastBrightness = null;
            SismoBoard6020Ovhd.Instance().grabConfig(config, xmlConfig);
        }
    }

    public override IEnumerable<XElement> createConfig()
    {
        // Base entries come first; the brightness element is appended once per call.
        foreach(XElement config in base.createConfig())
        {
            yield return config;
        }
        yield return new XElement("config", new XAttribute("type", "brightnessOption"), new XAttribute("value", ConfigValue));
    }

    #region UI Stuff
    internal partial class ModuleOption
    {
        /// <summary>
        /// Shared by every ModuleOption; each constructor adds itself and nothing here removes
        /// entries, so InstanceCount counts every construction.
        /// </summary>
        static List<ModuleOption> instanceList = new List<ModuleOption>();

        internal bool isEnabled;
        internal bool isChecked;
        internal UdpHardwareBridge.UdpListener.PanelSection entry;
        internal UdpHardwareBridge.UdpListener.availableModulesEnum moduleType;
        internal CheckBox checkBox;
        internal event EventHandler Changed;

        internal ModuleOption(UdpHardwareBridge.UdpListener.PanelSection entry, UdpHardwareBridge.UdpListener.availableModulesEnum foundModule)
        {
            // New options start enabled and checked.
            isEnabled = true;
            isChecked = true;
            this.entry = entry;
            this.moduleType = foundModule;
            this.checkBox = new CheckBox();
            Instances.Add(this);
            // Raising Changed invokes this instance's OnChanged handler.
            Changed += new EventHandler(this.OnChanged);
        }
        internal static int InstanceCount
        {
            get { return Instances.Count; }
        }
        internal static List<ModuleOption> Instances
        {
            get { return instanceList; }
        }
    }
    #endregion
}

internal class VrInsightOverheadSupport : SerialPortConfigBase
{
    public override string Id => "VRInsightOvhdSupport";

    public static string ModuleKey = "VRInsightOvhd";
    public override string DisplayName => ModuleKey;

    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        // Returns NONE for every entry, like the SimSystems and Cymelor drivers.
        return CyvoTor.GateSelectorEnum.NONE;
    }

    public override string LocalizationKey => "VRInsight overhead panel support";
}
