/*
 * Builds one drop-down per requested index and writes every box out as a config element carrying
 * its selected name. Each box lists "[Not installed]" followed by the names a subclass returns
 * from GetPortNames. The boxes live in a list that only grows, and loading or updating from
 * controls leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace AlteLin
{
	public abstract class PortSelectorConfig : HardwareModuleBase, IDisplayTarget
	{
		public abstract IEnumerable<string> GetPortNames();

		public override Control[] getControls(int h)
		{
			List<Control> controls = new List<Control>();
			// Fills every missing index up to h, so asking for index 3 on an empty list builds
			// four boxes, and GetPortNames is queried once per new box.
			if (portComboBoxes.Count <= h)
			{
				for (int i = portComboBoxes.Count; i <= h; i++)
				{
					IEnumerable<string> portNames = GetPortNames();
					ComboBox comboBox = new ComboBox();
					comboBox.Items.Add("[Not installed]");
					foreach(string s in portNames)
						comboBox.Items.Add(s);
					comboBox.Width = 150;
					comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					comboBox.SelectedIndex = 0;

					portComboBoxes.Add(comboBox);
				}
			}
			controls.Add(portComboBoxes[h]);

			return controls.ToArray();
		}

		public override IEnumerable<XElement> createConfig()
		{
			for (int i = 0; i < portComboBoxes.Count; i++)
			{
				ComboBox comboBox = portComboBoxes[i];
				XElement el = new XElement(ModuleCategory);
				// Boxes start at index 0, so the "[Not installed]" entry is still written out as a
				// port value.
				if (comboBox.SelectedIndex < 0)
					continue;
				el.Add(new XAttribute("port", comboBox.SelectedItem as string));
				yield return el;
			}
		}

		internal bool IsPortAvailable(int h)
		{
			return true;
		}

		protected string GetPortLabel(int h)
		{
			return ModuleCategory.ToString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool updateFromControls()
		{
			return false;
		}

		public override void loadConfig(XElement e)
		{
		}

		public int ComboBoxCount()
		{
			return portComboBoxes.Count;
		}

		public void Reset2()
		{
		}

		public void SetLevel(int h)
		{

		}

		List<ComboBox> portComboBoxes = new List<ComboBox>();
	}
}
