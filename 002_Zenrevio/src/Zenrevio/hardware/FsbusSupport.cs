/*
 * Adds FSBUS serial support that creates one FsbusSerial per port and asks for a dropdown gate
 * selector. It also rejects labels for some output switches, so those panel lights must be set up
 * another way.
 */
using System;
using System.Windows.Forms;
using CyvoTor;

namespace ZenreVio.hardware {
    internal class FsbusSupport : SerialPortConfigBase {
        public override IHardwareImplementor createImplementor(int port) {
            return new FsbusSerial(this, port);
        }

        public override string PortIdentifier() {
            return "fsbusPort";
        }

        public override string Name() {
            return "FSBUS support";
        }

        public override string PortKey() {
            return "fsbus";
        }

        public override GateSelectorEnum needGateSelector(HardwareEntry entry) {
            return GateSelectorEnum.DROPDOWN;
        }

        /// <summary>
        /// Output switches at indices 23 to 26, inclusive, throw NotSupportedException. For
        /// example, an output switch at index 24 throws, while an input switch at 24, or an output
        /// switch at 22 or 27, falls through to the base label.
        /// </summary>
        public override String GetElementLabel(bool input, int index, IOElementType type) {
            if (!input && type == IOElementType.SWITCH) {
                if (index >= 23 && index <= 26) {
                    throw new NotSupportedException("The 737, 747, 757 and 767 autopilot panel lights must be driven byte or bit 0 will affect the A/T lights.");
                }
            }

            return base.GetElementLabel(input, index, type);
        }
    }
}
