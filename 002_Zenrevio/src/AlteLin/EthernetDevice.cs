/*
 * Describes a network-attached hardware module to the host: identity strings, a settings panel
 * with IP and port rows, XML config load and save, and the port options a user can map.
 * GetPortOptions walks the shared Entities collection and yields up to four options per qualifying
 * entity, each reading the live entity value from ObdeTro.VellaTro through a value getter. Key
 * input becomes entity values via connector groups, or bit toggles on OutputWords[1], and then
 * sets OutputsDirty. Static tables map EFIS selector and MCP entities to labels, gain settings and
 * output lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection.Emit;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections;

namespace AlteLin {
    class EthernetDevice : HardwareModuleBase {
        public override string GetName() {
            return ProtocolKey;
        }

        /// <summary>
        /// True only while HardwareManager reports the GENERIC_V2 profile as loadable, so the
        /// result follows runtime state rather than being fixed for the class.
        /// </summary>
        public override bool IsGeneric {
            get => HardwareManager.CanLoad(ProfileKind.GENERIC_V2);
        }

        public override string GetKey() {
            return "IOC_CONNECT";
        }

        public override string GetDescription() {
            return "SIOC Direct";
        }

        /// <summary>
        /// Placeholder boxes keep ValueTextBox and CodeTextBox non-null before getControls runs;
        /// getControls swaps in the boxes from its IP and port rows, so these widths apply only to
        /// the placeholders.
        /// </summary>
        public EthernetDevice() {
            ValueTextBox = new TextBox();
            CodeTextBox = new TextBox();
            ValueTextBox.Width = 100;
            CodeTextBox.Width = 38;
        }

        public override bool IsSupported2 {
            get => true;
        }

        public override void Reset() {
            // Only LED_POTI elements are touched; each writes -1 into LastValues at
            // (int)element.Id, so every such Id must be a valid index into LastValues, and all
            // other elements keep their stored last values.
            foreach (var element in Elements.GetAll()) {
                if (element.ValueType == CyvoTor.EntityType.LED_POTI) {
                    LastValues[(int) element.Id] = -1;
                }
            }
        }

        /// <summary>
        /// With a group name, every connector in that group whose Arg equals key sets its entity to
        /// 1; an unknown group or a missing entity is skipped without error. With a null group, the
        /// key picks one fixed action from the switch. Either way OutputsDirty is set at the end,
        /// even when nothing matched.
        /// </summary>
        private void HandleInput(string group, char key) {
            if (group != null) {
                ConnectorGroup connectorGroup = ConnectorGroup.Find(group);
                if (connectorGroup != null) {
                    foreach (CyvoTor.Connector connector in connectorGroup.Connectors) {
                        if (connector.Arg == key) {
                            CyvoTor.Entity entity = ObdeTro.VellaTro.GetEntity((int)connector.EntityEnum);
                            if (entity != null) {
                                entity.Value = 1;
                            }
                        }
                    }
                }
            } else {
                // 'd' and 'j' move E_MCP_ALT up or down by 100, 'c' and 'k' by 21; e.g. 5000 after
                // 'd' then 'k' becomes 5079. Every other listed key flips one bit of
                // OutputWords[1] with XOR, so pressing it twice restores the word; unlisted keys
                // change nothing.
                switch (key) {
                    case 'd':
                        ObdeTro.VellaTro.GetEntity(
                            (int) ObdeTro.GlobalEntityEnum.E_MCP_ALT).Value += 100;
                        break;

                    case 'c':
                        ObdeTro.VellaTro.GetEntity(
                            (int) ObdeTro.GlobalEntityEnum.E_MCP_ALT).Value += 21;
                        break;

                    case 'j':
                        ObdeTro.VellaTro.GetEntity(
                            (int) ObdeTro.GlobalEntityEnum.E_MCP_ALT).Value -= 100;
                        break;

                    case 'k':
                        ObdeTro.VellaTro.GetEntity(
                            (int) ObdeTro.GlobalEntityEnum.E_MCP_ALT).Value -= 21;
                        break;

                    case 'v':
                        OutputWords[1] ^= 0x00020000;
                        break;

                    case 'm':
                        OutputWords[1] ^= 0x00010000;
                        break;

                    case 'R':
                        OutputWords[1] ^= 0x00008000;
                        break;

                    case 'P':
                        OutputWords[1] ^= 0x00004000;
                        break;

                    case 'A':
                        OutputWords[1] ^= 0x00000200;
                        break;

                    case 'H':
                        OutputWords[1] ^= 0x00000100;
                        break;

                    case 'l':
                        OutputWords[1] ^= 0x00000008;
                        break;

                    case 'K':
                        OutputWords[1] ^= 0x00000004;
                        break;

                    case 'q':
                        OutputWords[1] ^= 0x00000001;
                        break;

                    case 'w':
                        OutputWords[1] ^= 0x00000002;
                        break;

                    case '.':
                        OutputWords[1] ^= 0x00000010;
                        break;

                    case 'C':
                        OutputWords[1] ^= 0x00000020;
                        break;
                }
            }

            this.OutputsDirty = true;
        }

        public override IPanelView createImplementor(int index) {
            return new EthernetImplementor(this, index);
        }

        /// <summary>
        /// Options are produced lazily, so nothing is read from Entities until the caller
        /// enumerates. An entity gets options only if its IOType equals type, it is not LED_POTI,
        /// and it has a name in lookupEntityName. Each surviving entity then yields four options in
        /// fixed order: the EA1 checkbox, the EA1S OFF/ON combo, the EA1P port list and a backlight
        /// or parking brake combo.
        /// </summary>
        public override IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry entry, bool isOutput, CyvoTor.IOElementType type) {
            using (var enumerator = Entities.GetEnumerator()) {
                int count = 0;
                while (enumerator.MoveNext()) {
                    // The counter also counts entities that the filters below skip, so the check
                    // fires on the 64th, 128th, and later multiples of 64 enumerated entities; if
                    // that entity is TFC, enumeration ends there and neither it nor any later
                    // entity yields options.
                    if ((++count % 64) == 0) {
                        if (enumerator.Current.EntityEnum == ObdeTro.GlobalEntityEnum.TFC) {
                            yield break;
                        }
                    }
                    
                    CyvoTor.Entity entity = enumerator.Current;

                    // Filter by given type.
                    if (entity.IOType != type) {
                        continue;
                    }

                    if (entity.ValueType == CyvoTor.EntityType.LED_POTI) {
                        continue;
                    }

                    string name = EnumNames.GetString<CyvoTor.EntityEnum>(
                        CyvoTor.Entity.lookupEntityName,
                        entity.EntityEnum);
                    // An entity with no entry in lookupEntityName produces none of the four
                    // options.
                    if (name == null) {
                        continue;
                    }

                    // The checkbox is ticked when the live value exceeds 0.33, e.g. 0.5 ticks it
                    // and 0.3 does not. The config string is a prefix plus ConfigData, so the
                    // prefix alone tells apart the four options built for one entity.
                    yield return new CyvoTor.PortOption(this,
                        entity,
                        label: "Annunc " + name,
                        config: "EA1:" + entity.ConfigData,
                        section: new PortSection("Indicators"),
                        height: this.RowHeight,
                        enabled: false,
                        valueGetter: (c, l) =>
                            ((CheckBox) c).Checked = ObdeTro.VellaTro.GetEntity(
                                (int) entity.EntityEnum).Value > 0.33);
                    // Same 0.33 threshold, shown as SelectedIndex 1 or 0, which match "ON" and
                    // "OFF" only because uiConstructor adds OFF first.
                    yield return new CyvoTor.PortOption(this,
                        entity,
                        label: "Annunc " + name,
                        config: "EA1S:" + entity.ConfigData,
                        section: new PortSection("Indicator State Value Annunciator ON"),
                        height: this.RowHeight,
                        enabled: false,
                        valueGetter: (c, l) =>
                            ((ComboBox) c).SelectedIndex = 
                                ObdeTro.VellaTro.GetEntity(
                                    (int) entity.EntityEnum).Value > 0.33 ? 1 : 0,
                        uiConstructor: c => {

                            ComboBox cb= (ComboBox) c;
                            cb.Items.Add("OFF");
                            cb.Items.Add("ON");
                        });

                    // This option has no value getter; its combo only ever holds the single
                    // "Enabled" entry.
                    yield return new CyvoTor.PortOption(this,
                        entity,
                        label: "Annunc " + name,
                        config: "EA1P:" + entity.ConfigData,
                        section: new PortSection("Indicator Port List"),
                        height: this.RowHeight,
                        enabled: false,
                        uiConstructor: c => {
                            ((ComboBox) c).Items.Add("Enabled");
                        });

                    // PARKING_BRAKE_POSITION gets the label "Parking brake" and the prefix "_PE";
                    // every other entity gets "BackLight <name>" and "_BL". The getter looks up
                    // the entity by the id it is given, truncates the value to int and uses it as
                    // the index into the four items, so values are expected in 0 to 3; e.g. 2.7
                    // selects "2 (20mA)". Unlike the three options before it, this one does not
                    // pass enabled: false.
                    yield return new CyvoTor.PortOption(this,
                        entity,
                        label: entity.EntityEnum == ObdeTro.GlobalEntityEnum.PARKING_BRAKE_POSITION
                            ? "Parking brake"
                            : "BackLight " + name,
                        config: "_" + (entity.EntityEnum == ObdeTro.GlobalEntityEnum.PARKING_BRAKE_POSITION
                            ? "PE"
                            : "BL") + entity.ConfigData,
                        valueGetter: delegate(Control c, ObdeTro.GlobalEntityEnum id) {
                            ((ComboBox) c).SelectedIndex = (int) ObdeTro.VellaTro.GetEntity((int) id).Value;
                        },
                        uiConstructor: c => {
                            ComboBox cb = c as ComboBox;
                            cb.Items.Add("Off");
                            cb.Items.Add("1 (6mA)");
                            cb.Items.Add("2 (20mA)");
                            cb.Items.Add("3 (40mA)");
                        },
                        section: new PortSection("6-20-40 mA Backlight: RGB/M1/M2"));
                }
            }
        }

        public override void loadConfig(XElement config) {
            // Settings are read from the child named after the first entry of
            // Hardware.ConfigKeys.Names and applied at the index stored in the config element
            // itself, not at a caller-given index.
            this.ApplySettings(config.GetIndex(), this.ReadSettings(config, ToXName(Hardware.ConfigKeys.Names[0])));
        }

        public override IEnumerable<XElement> createConfig() {
            // The config name is the runtime type name without its first character, e.g.
            // "EthernetDevice" becomes "thernetDevice", so renaming or subclassing changes the
            // stored name.
            return this.createConfig(this.GetType().Name.Substring(1));
        }

        public override bool updateFromControls() {
            return base.updateFromControls();
        }

        /// <summary>
        /// Builds the description, an IP text row and a port number row, then records the first
        /// TextBox of each row in ValueTextBox (IP) and CodeTextBox (port) so later reads use the
        /// visible boxes. First() throws InvalidOperationException if a row holds no TextBox.
        /// </summary>
        public override Control[] getControls(int index) {
            List<Control> controls = new List<Control>();
            this.AddDescription(
                "This driver support similar hardware as the IOCards ethernet drivers but connects to the IOCards application running the protocol.\nThe host must be in the local network.",
                controls);
            var addressControls =
                this.CreateTextRow(index, "ip", "IP: ");
            controls.AddRange(addressControls);
            ValueTextBox = addressControls.OfType<TextBox>().First();
            var portControls =
                this.CreateNumberRow(index, "port", "Port: ");
            controls.AddRange(portControls);
            CodeTextBox = portControls.OfType<TextBox>().First();
            return controls.ToArray();
        }

        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry) {
            return CyvoTor.GateSelectorEnum.DROPDOWN;
        }

        public static int MapEntityValue(ObdeTro.GlobalEntityEnum entity, int efisIndex) {
            int line = EntityLineTable.Lines[(int) entity];
            if (entity >= ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_WXR && entity <= ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_TFC) {
                efisIndex = 0;
            } else if (entity >= ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_WXR && entity <= ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_TFC) {
                efisIndex = 1;
            }

            return EfisLineMap[efisIndex][line][0];
        }

        private static long DefaultLimit = 100L;

        private static List<int> PendingIds = new List<int>();

        /// <summary>
        /// The same nine page labels, in the same order, that EfisSelectorLabels assigns to each
        /// side.
        /// </summary>
        private readonly static string[] EfisPageNames = new[] {
            "WXR",
            "STA",
            "WPT",
            "ARPT",
            "DATA",
            "POS",
            "TERR",
            "CTR",
            "TFC"
        };

        /// <summary>
        /// Indexed by side, then line; on both sides row n is {27 + n, n} for n from 0 to 6, and
        /// MapEntityValue reads only the first column.
        /// </summary>
        private readonly static int[][][] EfisLineMap = {
            new[] {
                new[] { 27, 0 },
                new[] { 28, 1 },
                new[] { 29, 2 },
                new[] { 30, 3 },
                new[] { 31, 4 },
                new[] { 32, 5 },
                new[] { 33, 6 },
            },
            new[] {
                new[] { 27, 0 },
                new[] { 28, 1 },
                new[] { 29, 2 },
                new[] { 30, 3 },
                new[] { 31, 4 },
                new[] { 32, 5 },
                new[] { 33, 6 },
            },
        };

        /// <summary>
        /// Gives each MCP course, speed, heading, altitude, vertical speed, baro and minimums
        /// entity a short label; all ten entries pass the same two numbers, 3 and 10.
        /// </summary>
        private static readonly Dictionary<ObdeTro.GlobalEntityEnum, PlaybackSpeedControl.GainSetting>
            McpEntryLabels = new Dictionary<ObdeTro.GlobalEntityEnum, PlaybackSpeedControl.GainSetting>
            {
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_COURSE1,
                    new PlaybackSpeedControl.GainSetting("CRS1", 3, 10)
                },
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_SPEED,
                    new PlaybackSpeedControl.GainSetting("SPD", 3, 10)
                },
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_HEADING,
                    new PlaybackSpeedControl.GainSetting("HDG", 3, 10)
                },
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_ALT,
                    new PlaybackSpeedControl.GainSetting("ALT", 3, 10)
                },
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_VS,
                    new PlaybackSpeedControl.GainSetting("VS", 3, 10)
                },

                {
                    ObdeTro.GlobalEntityEnum.E_MCP_COURSE2,
                    new PlaybackSpeedControl.GainSetting("CRS2", 3, 10)
                },
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_BARO,
                    new PlaybackSpeedControl.GainSetting("BARO1", 3, 10)
                },
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS,
                    new PlaybackSpeedControl.GainSetting("MINS1", 3, 10)
                },
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_BARO,
                    new PlaybackSpeedControl.GainSetting("BARO2", 3, 10)
                },
                {
                    ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS,
                    new PlaybackSpeedControl.GainSetting("MINS2", 3, 10)
                },
            };

        /// <summary>
        /// Both EFIS sides map to the same nine labels, so a label alone does not tell which side
        /// an entity belongs to; only the key does.
        /// </summary>
        static readonly Dictionary<ObdeTro.GlobalEntityEnum, string>
            EfisSelectorLabels = new Dictionary<ObdeTro.GlobalEntityEnum, string>
            {
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_WXR,
                    "WXR"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_STA,
                    "STA"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_WPT,
                    "WPT"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_ARPT,
                    "ARPT"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_DATA,
                    "DATA"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_POS,
                    "POS"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_TERR,
                    "TERR"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_CTR,
                    "CTR"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_TFC,
                    "TFC"
                },

                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_WXR,
                    "WXR"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_STA,
                    "STA"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_WPT,
                    "WPT"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_ARPT,
                    "ARPT"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_DATA,
                    "DATA"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_POS,
                    "POS"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_TERR,
                    "TERR"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_CTR,
                    "CTR"
                },
                {
                    ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_TFC,
                    "TFC"
                },
            };
    }
}
