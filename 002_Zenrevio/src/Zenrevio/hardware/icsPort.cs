/*
 * Adds ICS overhead panel support over a serial port. It creates one ICSSerial per port and sets a
 * priority of 2 in its constructor. It uses no gate selector, and its config load and create
 * methods only hand off to the base class.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using CyvoTor;

namespace ZenreVio.hardware {
    internal partial class icsPort : SerialPortConfigBase {
        public icsPort() {
            Priority = 2;
        }

        public override IHardwareImplementor createImplementor(int port) {
            return new ICSSerial(this, port);
        }

        public override string PortIdentifier() {
            return "ICS";
        }

        public override string Name() {
            return "VelsaTix/Engravity ICS overhead panel support";
        }

        public override string PortKey() {
            return "ICS";
        }

        /// <summary>
        /// NONE, not the dropdown the other serial supports return, so no gate choice is offered
        /// for ICS entries.
        /// </summary>
        public override GateSelectorEnum needGateSelector(HardwareEntry entry) {
            return GateSelectorEnum.NONE;
        }

        public override bool UsesPortOptions {
            get { return true; }
        }

        /// <summary>
        /// This only calls the base load, so ICS config is read with the base behaviour and gets no
        /// extra attributes.
        /// </summary>
        public override void loadConfig(XElement config) {
            base.loadConfig(config);
        }

        public override IEnumerable<XElement> createConfig() {
            return base.createConfig();
        }
    }
}
