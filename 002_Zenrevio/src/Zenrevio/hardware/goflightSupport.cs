/*
 * Adds GoFlight serial support built on the generic configured base class. It gives a dropdown
 * gate selector and one GoflightSerial per port. Like the Flight Illusion support, it sets
 * altSpeedCombined to true when a config is loaded and when one is created.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZenreVio.hardware {
	internal partial class GoFlightSupport : GenericConfiguredSerialPortSupport {
		/// <summary>
		/// The static constructor runs before the first instance is made or a static member is
		/// used, so SupportKey already holds "goflight" when PortKey first reads it.
		/// </summary>
		static GoFlightSupport() {
			SupportKey = "goflight";
		}

		public override CyvoTor.IHardwareImplementor createImplementor(int port) {
			return new GoflightSerial(this, port);
		}

		public override string PortIdentifier() {
			return "goflightSupport";
		}

		public override string PortKey() {
			return SupportKey;
		}

		public override string Name() {
			return "GoFlight hardware support";
		}

		public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry) {
			return CyvoTor.GateSelectorEnum.DROPDOWN;
		}

		public override bool UsesPortOptions {
			get { return true; }
		}

		/// <summary>
		/// Elements are changed one at a time as the caller enumerates them, so the attribute is
		/// only written if the sequence is consumed.
		/// </summary>
		public override IEnumerable<XElement> createConfig() {
			foreach (var element in base.createConfig()) {
				element.SetAttributeValue("altSpeedCombined", true);
				yield return element;
			}
		}

		/// <summary>
		/// altSpeedCombined is written into the config elements after the base class has finished
		/// its own load.
		/// </summary>
		public override void loadConfig(XElement config) {
			base.loadConfig(config);
			foreach (var element in getConfigElements(config)) {
				element.SetAttributeValue("altSpeedCombined", true);
			}
		}
	}
}
