/*
 * Registers a network device under the key poldragonetv2, with default port 45400 and a fixed list
 * of 17 port options. The static constructor sets ProtocolKey before any instance is created, so
 * GetName returns that key. The instance GetPortOptions overload forwards only type to the static
 * generator, so the list can be built without a device instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Collections;

namespace AlteLin {
    class PoldragonetDevice : NetworkConfigPanel {
        public PoldragonetDevice() {
            DefaultPort = 45400;
        }

        public override bool IsGeneric {
            get => HardwareManager.CanLoad(ProfileKind.GENERIC_V2);
        }

        public override string GetDescription() {
            return "Poldragonet ethernet hardware";
        }

        public override string GetName() {
            return ProtocolKey;
        }

        public override string GetKey() {
            return "poldragonetv2";
        }

        static PoldragonetDevice() {
            ProtocolKey = "poldragonetv2";
        }

        public override IPanelView createImplementor(int index) {
            return new PoldragonetImplementor(this, index);
        }

        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry) {
            return CyvoTor.GateSelectorEnum.DROPDOWN;
        }

        public static IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.IOElementType type) {
            // Slot -2 gives port 1 "LB Rad Alt", slot -1 gives port 15 "HB Rad Alt", slots 0 to 5
            // give ports 2 to 7 "CDU18_0" to "CDU18_5", and slots 6 to 14 give ports 8 to 16
            // "CDU44_0" to "CDU44_8"; e.g. slot 9 becomes port 11, "CDU44_3".
            for (int slot = -2; slot < 15; ++slot) {
                int port;
                string name;
                if (slot == -1) {
                    port = 1 + 14;
                    name = "HB Rad Alt";
                } else if (slot == -2) {
                    port = 1;
                    name = "LB Rad Alt";
                } else {
                    port = 2 + slot;
                    name = slot >= 6 ? "CDU44_" + (slot - 6) : "CDU18_" + slot;
                }

                // Each option gets a new DIGIT_SEGMENT PortEntity with the same
                // E_DSP_UPRINT_SEGMENT enum, a null owning device and config "<port>:0".
                PortEntity entity = new PortEntity();
                entity.Type = CyvoTor.EntityType.DIGIT_SEGMENT;
                entity.EntityEnum = ObdeTro.GlobalEntityEnum.E_DSP_UPRINT_SEGMENT;

                yield return new CyvoTor.PortOption(null,
                    entity: entity,
                    label: name + " LightTest Button",
                    config: port + ":0",
                    valueGetter: (c, id) => DisplayHelper.SetValue(null, ((NumericUpDown) c).Value, id),
                    section: new PortGroup("Backlight of MCDU 18").merge(PortGroup.Default));
            }
        }

        public override IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry entry, bool isOutput, CyvoTor.IOElementType type) {
            return GetPortOptions(type);
        }
    }
}
