/*
 * Configures hardware reached through serial ports: for each configured instance it builds a
 * ProjectTable on that port's name and offers a fixed drop-down list of port options. A static
 * urlCount flag shared by every instance is set from the advanced dialog or from the loaded XML.
 * createConfig writes it back onto each element the base class produces, under the same attribute
 * name that loadConfig reads. Changing that name in one place breaks loading of saved settings.
 */
using System;
using System.Collections.Generic;
using CyvoTor;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZenreVio
{
	internal sealed class FunctionManager : MultiComportConfigurator
	{
		/// <summary>
		/// Static, so the last dialog result or loaded configuration applies to every instance and
		/// every saved entry.
		/// </summary>
		public static bool urlCount;

		#region IHardware Members

		/// <summary>
		/// Returns null when comport has no name for this instance, so callers must handle
		/// instances that get no implementor.
		/// </summary>
		public override CyvoTor.IHardwareImplementor createImplementor(int instance)
		{
			string comportName = comport(instance);
			if (comportName != null)
				return new ProjectTable(comportName);
			return null;
		}

		#endregion
		#region MultiComportConfigurator member

		public override string xmlName
		{
			get { return NetworkConverter.AttachTemplate(91463); }
		}

		public override string configDescription
		{
			get { return NetworkConverter.AttachTemplate(91500); }
		}

		public override string Family
		{
			get { return NetworkConverter.AttachTemplate(91547); }
		}


		/// <summary>
		/// The list ignores entry, isInput and type, so every element sees the same 26 options.
		/// </summary>
		public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
		{
			// Post-increment gives the options indices 0 to 25 in listing order, so reordering
			// lines changes the index each option carries.
			int nextNum = 0;
            return new CyvoTor.PortOption[] {
                new PortOption(NetworkConverter.AttachTemplate(91576), 180, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(91603), 160, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(91644), 183, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(91701), 439, nextNum++),
				new PortOption(NetworkConverter.AttachTemplate(91760), 182, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(91801), 438, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(91868), 185, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(91915), 181, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(91946), 106, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(91987), 362, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92032), 184, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92077), 161, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92158), 162, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92237), 163, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92274), 164, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92339), 165, nextNum++),
				new PortOption(NetworkConverter.AttachTemplate(92406), 166, nextNum++),
				new PortOption(NetworkConverter.AttachTemplate(92451), 167, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92488), 168, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92525), 169, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92564), 186, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92607), 254, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92690), 102, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92735), 356, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92832), 100, nextNum++),
                new PortOption(NetworkConverter.AttachTemplate(92933), 107, nextNum++)
			};
		}

		public override bool hasAdvanced { get { return true; } }

		public override GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return GateSelectorEnum.DROPDOWN;
		}

		/// <summary>
		/// The dialog opens on the current flag; on cancel the flag is left as is, otherwise it
		/// becomes true only when altType has index 1 selected.
		/// </summary>
		public override void doAdvanced()
		{
			DomainDesigner dialog = new DomainDesigner(urlCount);
			if (dialog.ShowDialog() != DialogResult.OK)
				return;
			urlCount = dialog.altType.SelectedIndex == 1;
		}

		/// <summary>
		/// Base settings load first; a missing attribute leaves urlCount unchanged, while a present
		/// value that Boolean.TryParse cannot read sets it to false.
		/// </summary>
		public override void loadConfig(XElement element)
		{
			base.loadConfig(element);
			XAttribute et = element.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(92966)));
			if (et != null)
                Boolean.TryParse(et.Value, out urlCount);
		}

        /// <summary>
        /// Lazy iterator: the attribute is added only as the caller enumerates, and every entry
        /// gets the same flag, which XAttribute writes as true or false so loadConfig can parse it
        /// back.
        /// </summary>
        public override IEnumerable<XElement> createConfig()
        {
            foreach (XElement entry in base.createConfig())
            {
                entry.SetAttributeValue(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(92966)), urlCount);
                yield return entry;
            }
        }
		#endregion
	}
}
