/*
 * Adds a configurator that creates a PcitureScope implementor for each configured port and lists
 * the port options that hardware entries can pick from. One static flag, queryCount, is shared by
 * every instance. It is set from the advanced options dialog, saved as the Pictures_Shown
 * attribute and read back on load. It is also passed into each new PcitureScope, so a change only
 * reaches implementors created after it.
 */
using CyvoTor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class PcitureInfo : MultiFTDIPortConfigurator
    {
        public PcitureInfo()
        {
        }

        public static bool queryCount = false;

        public static string parentNames = "Pcitute_Custom_Check_Items";

        public override IHardwareImplementor createImplementor(int instance)
        {
            // Returns null when the base class has no port for this instance, so no implementor
            // exists for that slot.
            string comport = base.comport(instance);
            if (comport != null)
                return new PcitureScope(comport, queryCount);
            return null;
        }
        public override string xmlName => "Pcitute_InfoID";

        public override string Family => parentNames;
        public override bool hasAdvanced => true;
        public override void doAdvanced()
        {
            OptionsSettings dlg = new OptionsSettings(queryCount);
            if (dlg.ShowDialog() == DialogResult.OK)
                queryCount = dlg.manualConfig.Checked;
        }
        public override IEnumerable<XElement> createConfig()
        {
            XElement el = base.createConfig().FirstOrDefault();
            // Adds the shared flag to the first element built by the base class, so loadConfig can
            // restore it from the same element.
            el.SetAttributeValue("Pictures_Shown", queryCount);
            yield return el;
        }

        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);

            XAttribute disableManAtInitAttr = element.Attribute("Pictures_Shown");
            // A missing attribute keeps the current value. Text that bool.TryParse cannot parse
            // sets the flag to false.
            if (disableManAtInitAttr != null)
                bool.TryParse(disableManAtInitAttr.Value, out queryCount);
        }
        public override string configDescription => "PictureCount_Setter";
        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.DROPDOWN;
        }
        public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
        {
            int gidx = 0;
            switch (type)
            {
                case IOElementType.ADIP_Altitude:
                    // This walks 4 × 8 × 8 = 256 combinations and yields only those GenerateImage
                    // accepts. gidx counts only yielded options, so the tenth accepted one is
                    // labelled (0x9).
                    for (byte i = 0; i <= 3; ++i)
                        for (byte b = 0; b <= 0b111; ++b)
                            for (byte m = 0; m <= 0b111; ++m)
                            {
                                if (!PcitureScope.GenerateImage(i, b, m))
                                    continue;
                                int ofs = PcitureScope.RegisterOutline(i, b, m);
                                yield return new PortOption(string.Format("(0x{0:X})Picture-15", gidx), ofs, gidx++);
                            }
                    break;
                case IOElementType.ADIP_ArtificialHorizon:
                    // Each value from CheckTreeNode is used both as the option value and in its
                    // hex label, and gidx numbers the options in order.
                    foreach (int ap in PcitureScope.CheckTreeNode())
                        yield return new PortOption(string.Format("(0x{0:X})Pictures_Pcitures-Picture-145", ap), ap, gidx++);
                    break;
            }
        }
    }
}
