/*
 * Provides a hardware configuration entry that is shown only when the Ftd driver is licensed. It
 * keeps two port numbers that can be edited in an advanced dialog and are saved to and loaded from
 * XML attributes. The ports live in static fields, so every instance shares one pair. loadConfig
 * and createConfig use the same attribute keys, which lets the saved values come back on load.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class ReferenceSite : CheckBoxConfigurator
	{
		public ReferenceSite()
		{
		}

		/// <summary>
		/// When the entry is enabled, it returns the one implementor held by BookmarkStack for any
		/// instance number. When the entry is disabled, it returns null.
		/// </summary>
		public override IHardwareImplementor createImplementor(int instance)
		{
			return this.enabled ? BookmarkStack.DisableActivity : null;
		}

		public override bool visible
		{
			get
			{
				return Hal.isDriverLicensed(LicensedDrivers.Ftd);
			}
		}

		public override string xmlName
		{
			get
			{
				return NetworkConverter.AttachTemplate(23715);
			}
		}

		public override string Family
		{
			get
			{
				return NetworkConverter.AttachTemplate(23715);
			}
		}

		public override string configDescription
		{
			get
			{
				return NetworkConverter.AttachTemplate(23715);
			}
		}

		public override GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return GateSelectorEnum.NONE;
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
			// The dialog starts with the current ports. They change only on OK, and int.Parse
			// throws on text that is not an integer.
			ContextSet dialog = new ContextSet(ReferenceSite.parentVersion, ReferenceSite.propStoreLength);
			bool flag = dialog.ShowDialog() != DialogResult.OK;
			if (!flag)
			{
				ReferenceSite.parentVersion = int.Parse(dialog.txtReaderPort.Text);
				ReferenceSite.propStoreLength = int.Parse(dialog.txtWriterPort.Text);
			}
		}

		public override void loadConfig(XElement element)
		{
			base.loadConfig(element);
			bool flag = element.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(23734))) != null;
			if (flag)
			{
				// A missing attribute keeps the current value, which starts at 8090. A present but
				// non-numeric attribute makes TryParse set the out field to 0.
				bool flag2 = int.TryParse(element.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(23734))).Value, out ReferenceSite.parentVersion);
			}
			bool flag3 = element.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(23755))) != null;
			if (flag3)
			{
				bool flag4 = int.TryParse(element.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(23755))).Value, out ReferenceSite.propStoreLength);
			}
		}

		public override IEnumerable<XElement> createConfig()
		{
			// The two port attributes are added to the first element from the base class, so the
			// saved element also carries the base settings.
			XElement child = base.createConfig().FirstOrDefault();
			child.SetAttributeValue(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(23755)), ReferenceSite.propStoreLength);
			child.SetAttributeValue(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(23734)), ReferenceSite.parentVersion);
			yield return child;
		}

		public static int parentVersion = 8090;

		public static int propStoreLength = 9090;
	}
}
