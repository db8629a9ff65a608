/*
 * Configures a hardware family as a checkbox-enabled device whose instances all get the shared
 * BookmarkLayout.DisableActivity implementor. Its advanced dialog and saved XML go through that
 * shared object, and port options come from per-entry AssistantSettings when present.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using log4net;
using CyvoTor;
using BeldaLor;

namespace ZenreVio
{
	internal sealed class GoFlightConfigurator : CheckBoxConfigurator
	{
		public static string parentNames = NetworkConverter.AttachTemplate(102584);

		public override IHardwareImplementor createImplementor(int instance)
		{
			// A disabled configuration yields no implementor for any instance.
			if (!enabled)
			{
				return null;
			}
			return BookmarkLayout.DisableActivity;
		}

		public override string xmlName
		{
			get
			{
				return NetworkConverter.AttachTemplate(82872);
			}
		}

		public override string Family
		{
			get
			{
				return parentNames;
			}
		}

		public override string configDescription
		{
			get
			{
				return NetworkConverter.AttachTemplate(102533);
			}
		}

		public override GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return GateSelectorEnum.DROPDOWN;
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
			// SaveSymbol(true) is paired with SaveSymbol(false) in finally, so it is reset when
			// the dialog is cancelled or throws. Settings are copied back only on OK.
			AssistantSettings.SaveSymbol(true);
			ActivatorLoader activatorLoader = new ActivatorLoader(BookmarkLayout.DisableActivity.ConnectForm, BookmarkLayout.DisableActivity.QuoteStream);
			try
			{
				if (activatorLoader.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				BookmarkLayout.DisableActivity.ConnectForm = activatorLoader.GF46config;
				BookmarkLayout.DisableActivity.QuoteStream = activatorLoader.GF166config;
			}
			finally
			{
				AssistantSettings.SaveSymbol(false);
			}
		}

		public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
		{
			// Per-entry settings supply the port options when found; otherwise the base list is
			// used.
			AssistantSettings assistantSettings = AssistantSettings.SearchBuilder(entry);
			if (assistantSettings != null)
			{
				return assistantSettings.HideNetwork(isInput, type);
			}
			return base.getPortOptions(entry, isInput, type);
		}

		public override IEnumerable<XElement> createConfig()
		{
			// This is an iterator, so it runs only when enumerated. The first base element gets
			// the shared implementor's elements appended and is yielded alone.
			XElement xElement = Enumerable.FirstOrDefault(base.createConfig());
			foreach (XElement item2 in BookmarkLayout.DisableActivity.RemoveToolbar())
			{
				xElement.Add(item2);
			}
			yield return xElement;
		}


		public override void loadConfig(System.Xml.Linq.XElement element)
		{
			// Base settings load first, then the same element is handed to the shared implementor,
			// mirroring createConfig.
			base.loadConfig(element);
			BookmarkLayout.DisableActivity.JoinTemplate(element);
		}
	}
}
