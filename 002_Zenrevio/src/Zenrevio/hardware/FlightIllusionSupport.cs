/*
 * Adds serial-port hardware support that creates one FlightIllusionSerial implementor per port
 * number and asks for a dropdown gate selector. Both the load and the create paths of the
 * configuration set altSpeedCombined to true on every config element.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZenreVio.hardware {
	internal class FlightIllusionSupport : SystemSerialPortConfig {
		public override CyvoTor.IHardwareImplementor createImplementor(int port) {
			return new FlightIllusionSerial(this, port);
		}

		public override string PortIdentifier() {
			return "flightIllusionPort";
		}

		public override string Name() {
			return "Flight Illusion support";
		}

		public override string PortKey() {
			return "flightIllusion";
		}

		public override bool UsesPortOptions {
			get { return true; }
		}

		public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry) {
			return CyvoTor.GateSelectorEnum.DROPDOWN;
		}

		/// <summary>
		/// The base load runs first, and only then is altSpeedCombined set to true on the elements
		/// returned by getConfigElements for this config.
		/// </summary>
		public override void loadConfig(XElement config) {
			base.loadConfig(config);

			foreach (var element in getConfigElements(config)) {
				element.SetAttributeValue("altSpeedCombined", true);
			}
		}

		/// <summary>
		/// This is a lazy iterator, so each element gets altSpeedCombined only when the caller
		/// enumerates it; if nothing is enumerated, nothing is set.
		/// </summary>
		public override IEnumerable<XElement> createConfig() {
			foreach (var element in base.createConfig()) {
				element.SetAttributeValue("altSpeedCombined", true);
				yield return element;
			}
		}
	}
}
