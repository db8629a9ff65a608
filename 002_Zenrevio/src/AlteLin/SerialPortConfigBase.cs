/*
 * Offers a single drop-down with "[Not installed]" first, followed by the serial port names sorted
 * alphabetically. Only a real port selection is turned into a config element holding that port
 * name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO.Ports;

namespace AlteLin
{
	public abstract class SerialPortConfigBase : HardwareModuleBase
	{
		protected string portName;
		protected bool isInstalled;
		ComboBox portComboBox = new ComboBox();

		public SerialPortConfigBase()
		{
			Logger.Current.Log("Init","Init comportconfigurator", false);
			portComboBox.Items.Add("[Not installed]");
			// GetPortNames is virtual and is called from this constructor, so an override runs
			// before the derived class's own constructor body.
			foreach (string s in GetPortNames())
			{
				portComboBox.Items.Add(s);
			}
			portComboBox.Width = 150;
			portComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			portComboBox.SelectedIndex = 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual IEnumerable<string> GetPortNames()
		{
			foreach (string s in SerialPort.GetPortNames().OrderBy(e => e))
			{
				yield return s;
			}
		}

		public override Control[] getControls(int e)
		{
			List<Control> controls = new List<Control>();
			return controls.ToArray();
		}

		public override IEnumerable<XElement> createConfig()
		{
			// Index 0 is "[Not installed]", so no element is produced until a real port is chosen.
			if (portComboBox.SelectedIndex < 1)
				yield break;
			XElement el = new XElement(ModuleCategory);
			el.Add(new XAttribute("port", portComboBox.SelectedItem as string));

			yield return el;
		}

		public override bool updateFromControls()
		{
			return true;
		}

		public override void loadConfig(XElement e)
		{
		}
	}
}
