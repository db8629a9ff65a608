/*
 * A Misc-family checkbox configurator that, when enabled, marks the shared
 * XmlFileService.DisableActivity object as remote and returns it. It also keeps two static flags,
 * which the advanced dialog edits and which are written to and read back from the entry's XML
 * config under extra child elements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;
namespace ZenreVio
{
    sealed class TreeNodeList : CheckBoxConfigurator
    {
        public TreeNodeList() { }

        public override IHardwareImplementor createImplementor(int instance)
        {
            if (!enabled) return null;
            // This is the same shared object ActivityHelper connects and returns, so both
            // configurators set state on one instance.
            XmlFileService.DisableActivity.remote = true;
            return XmlFileService.DisableActivity;
        }
        public override string xmlName
        {
            get { return "allowfulllegacy"; }
        }
        public override string configDescription
        {
            get { return "Show to All Participants"; }
        }
        public override string Family
        {
            get { return "Misc"; }
        }
        public override string helpString
        {
            get { return "Shows this option to everyone even if you are not owning\nThis allows all lesons to be present on any Client's Hardware"; }
        }

        /// <summary>
        /// Static, so every instance shares these flags; both start true and keep that value until
        /// a dialog or a config with the matching element changes them.
        /// </summary>
        public static bool pathDisposed = true;
        public static bool childSession = true;

        public override bool hasAdvanced { get { return true; } }
        public override void doAdvanced()
        {
            var dlg = new AssemblyOptions(pathDisposed, childSession);
            // Snapshot taken before the dialog opens so that any result other than OK puts both
            // flags back as they were.
            var keepReverse = childSession;
            var keepGaugeData = pathDisposed;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                pathDisposed = keepGaugeData;
                childSession = keepReverse;
                return;
            }
            // Only after OK are the checkbox states copied back into the static flags.
            pathDisposed = dlg.sendGaugeData.Checked;
            childSession = dlg.reverseRudderTrimGauge.Checked;
        }
        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);
            // A missing element leaves the flag at its current value; bool.Parse accepts "true" or
            // "false" in any letter case and throws FormatException on other text.
            var sendGaugeDataElement = element.Element("sendgaugedata");
            if (sendGaugeDataElement != null)
                pathDisposed = bool.Parse(sendGaugeDataElement.Value);
            var reverseRudderTrimGaugeElement = element.Element("reverserudderpedaltrimgauge");
            if (reverseRudderTrimGaugeElement != null)
                childSession = bool.Parse(reverseRudderTrimGaugeElement.Value);
        }
        public override IEnumerable<XElement> createConfig()
        {
            // The first element from the base config gets the two flags added as child elements,
            // in the form loadConfig reads back.
            var config = base.createConfig().FirstOrDefault();
            config.Add(new XElement("sendgaugedata", pathDisposed));
            config.Add(new XElement("reverserudderpedaltrimgauge", childSession));
            yield return config;

        }

        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.NONE;
        }
    }

}
