/*
 * Configures the cockpit setup integration. Serial line settings, a TCP port and two mode flags
 * live in static fields that the dialog edits and that are read from or written to the item's XML
 * attributes. When enabled, the implementor handed out is ActionManager.DisableActivity.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;


namespace ZenreVio
{

	internal sealed class WindowDictionary : CheckBoxConfigurator
	{
		public override IHardwareImplementor createImplementor(int instance)
		{
			return enabled ? ActionManager.DisableActivity : null;
		}

		public override string xmlName => "CockpitSetup";
		public override string Family => parentNames;
		public override string configDescription => "Integration with external cockpit setup software";

		/// <summary>
		/// These settings are static, so all instances share them and the last loaded or edited
		/// values apply.
		/// </summary>
		public static int keywordsMap = 115200;
		public static int dataAvailable = 8;
		public static Parity activePath = Parity.None;
		public static StopBits managerLength = StopBits.One;
		public static string parentNames = "Cockpit Setup";
		public static int generatorAvailable = 8091;
		public static bool namesAvailable = true;
		public static bool namesInitialized = false;

		public override GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return GateSelectorEnum.ANY;
		}

		public override bool hasAdvanced => true;

		public override void doAdvanced()
		{
			// The dialog starts from the current values, and nothing changes unless it closes with
			// OK.
			PartitionDesigner frm = new PartitionDesigner(keywordsMap, activePath, managerLength, dataAvailable, generatorAvailable, namesAvailable, namesInitialized);
			if (frm.ShowDialog() != DialogResult.OK)
				return;
			keywordsMap = Convert.ToInt32(frm.baud.Items[frm.baud.SelectedIndex]);
			dataAvailable = Convert.ToInt32(frm.dataBits.Items[frm.dataBits.SelectedIndex]);
			// Casting the selected index requires the lists to follow enum order, e.g. parity
			// index 0 is Parity.None and stop-bits index 1 is StopBits.One.
			activePath = (Parity)frm.parity.SelectedIndex;
			managerLength = (StopBits)frm.stopBits.SelectedIndex;
			generatorAvailable = int.Parse(frm.port.Text);
			// Mode index 0 clears both flags, 1 sets only namesAvailable, and 2 sets both.
			namesAvailable = (frm.tcpMode.SelectedIndex == 1 || frm.tcpMode.SelectedIndex == 2);
			namesInitialized = (frm.tcpMode.SelectedIndex == 2);
		}

		public override void loadConfig(XElement element)
		{
			base.loadConfig(element);
			// Absent attributes keep the current values. A failed int.TryParse or bool.TryParse
			// writes 0 or false, so a malformed attribute resets its field.
			if (element.Attribute("baud") != null)
				int.TryParse(element.Attribute("baud").Value, out keywordsMap);
			if (element.Attribute("dataBits") != null)
				int.TryParse(element.Attribute("dataBits").Value, out dataAvailable);
			if (element.Attribute("parity") != null)
				activePath = (Parity)Enum.Parse(typeof(Parity), element.Attribute("parity").Value);
			if (element.Attribute("stopBits") != null)
				managerLength = (StopBits)Enum.Parse(typeof(StopBits), element.Attribute("stopBits").Value);
			if (element.Attribute("port") != null)
				int.TryParse(element.Attribute("port").Value, out generatorAvailable);
			if (element.Attribute("tcpMode") != null)
				bool.TryParse(element.Attribute("tcpMode").Value, out namesAvailable);
			if (element.Attribute("tcpServer") != null)
				bool.TryParse(element.Attribute("tcpServer").Value, out namesInitialized);
		}

		public override IEnumerable<XElement> createConfig()
		{
			// Extends the base element with the connection attributes. The enums are written by
			// name, which is the form loadConfig reads back with Enum.Parse.
			var elt = base.createConfig().FirstOrDefault();
			elt.SetAttributeValue("baud", keywordsMap);
			elt.SetAttributeValue("stopBits", managerLength);
			elt.SetAttributeValue("parity", activePath);
			elt.SetAttributeValue("dataBits", dataAvailable);
			elt.SetAttributeValue("port", generatorAvailable);
			elt.SetAttributeValue("tcpMode", namesAvailable);
			elt.SetAttributeValue("tcpServer", namesInitialized);
			yield return elt;
		}
	}
}
