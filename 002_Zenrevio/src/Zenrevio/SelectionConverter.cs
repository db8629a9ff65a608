/*
 * Configures hardware reached through several FTDI ports. Each instance that has a COM port gets a
 * FormSerializer, indicators offer three fixed port options, and the advanced dialog edits two
 * static flags. loadConfig and createConfig read and write those flags as attributes on the base
 * configuration element, so every instance shares them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;
using ValvaFen;
using FTD2XX_NET;
using System.Management;
using System.Linq;
using System;

namespace ZenreVio
{
    sealed class SelectionConverter : MultiFTDIPortConfigurator
    {
        public static string parentNames = NetworkConverter.AttachTemplate(54017);
        public static bool generatorHeader = false;
        public static bool idHeader = false;
        public override IHardwareImplementor createImplementor(int instance)
        {			
			// An instance without a port gets no implementor.
			string comport = base.comport(instance);
			if(comport != null)
				return new FormSerializer(comport);
			return null;
        }

        public override string xmlName
        {
            get { return NetworkConverter.AttachTemplate(173017); }
        }

        public override string Family
        {
            get { return parentNames; }
        }

        public override string configDescription
        {
            get { return NetworkConverter.AttachTemplate(173040); }
        }

        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.DROPDOWN;
        }


		public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
		{
			
			if(type == IOElementType.INDICATOR)
			{
				// Each indicator option carries a fixed pair of numbers beside its label.
				yield return new PortOption(NetworkConverter.AttachTemplate(150998), 160, 2);
				yield return new PortOption(NetworkConverter.AttachTemplate(227939), 161, 1);
				yield return new PortOption(NetworkConverter.AttachTemplate(227960), 162, 0);
			}
		}
		
		
		
		public override bool hasAdvanced
        {
            get
            {
                return true;
            }
        }

        public override void doAdvanced()
        {
            // The dialog opens with the current flags, and only OK stores the new ones.
            Symbol frm = new Symbol(generatorHeader, idHeader);
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            SelectionConverter.generatorHeader = frm.inverseSwitch.Checked;
            SelectionConverter.idHeader = frm.inverseMFD.Checked;
        }

        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);
            XAttribute att1 = element.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(173099))), att2 = element.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(173122)));
            // A missing attribute leaves its flag unchanged; an unparseable one sets it to false,
            // as bool.TryParse does.
            if (att1 != null)
                bool.TryParse(att1.Value, out SelectionConverter.generatorHeader);
            if (att2 != null)
                bool.TryParse(att2.Value, out SelectionConverter.idHeader);
        }
        
        public override IEnumerable<XElement> createConfig()
        {
            // Only the first element from the base is extended and returned; any further elements
            // are dropped.
            XElement elem = base.createConfig().FirstOrDefault();
            elem.SetAttributeValue(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(173099)), SelectionConverter.generatorHeader);
			elem.SetAttributeValue(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(173122)), SelectionConverter.idHeader);
			yield return elem;
        }
    }
}
