/*
 * Describes one setup item. Each instance registers itself under its enum key in a shared, locked
 * registry, and static helpers hand out copies of that registry or filter it by group. An instance
 * renders its own HTML control: a checkbox when it has no option list, a drop-down otherwise. It
 * also writes and reads its value as an XML element and parses posted text back to an integer, and
 * SetupProfile calls these last three for every registered item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ObdeTro;
using ZenreVio;

namespace ZenreVio {
	internal sealed class MenuItemOptions : CyvoTor.BaseCockpitSetupItem {
		internal CockpitSetupItemsEnum propStoreLength;

		public MenuItemOptions(string parentVersion, string propStoreLength, string keywordsMap,
			CockpitSetupItemsEnum dataAvailable, int activePath) : base(parentVersion, dataAvailable.ToString(), propStoreLength, keywordsMap, activePath) {
			this.propStoreLength = dataAvailable;
			// The registry is keyed by enum value, so a later item with the same key replaces the
			// earlier one.
			lock (items)
				items[dataAvailable] = this;
		}

		internal MenuItemOptions(string parentVersion, string propStoreLength, string keywordsMap,
			CockpitSetupItemsEnum dataAvailable, int activePath, params string[] managerLength)
			: this(parentVersion, propStoreLength, keywordsMap, dataAvailable, activePath) {
			this.options = managerLength;
		}

		private static Dictionary<CockpitSetupItemsEnum, MenuItemOptions> items = new Dictionary<CockpitSetupItemsEnum, MenuItemOptions>();
		internal static IEnumerable<string> DetachPciture() {
			// Group names come from the registry snapshot, de-duplicated and sorted.
			return BatchBuildStub().Select(item => item.group).Distinct().OrderBy(group => group);
		}

		internal static IEnumerable<MenuItemOptions> CloseDisk(string group) {
			return BatchBuildStub().Where(item => item.group == group);
		}

		internal static IEnumerable<MenuItemOptions> BatchBuildStub()
		{
			lock (items)
			{
				// Returns a copy so callers enumerate outside the lock and are unaffected by later
				// registrations.
				return new List<MenuItemOptions>(items.Values);
			}
		}

		/// <summary>
		/// Gives a key with its double quotes included, e.g. "setup[3]" for enum value 3. It is
		/// both the click() argument in the markup and the posted key that NavigateConnection looks
		/// up.
		/// </summary>
		internal string FindSelection => "\"setup[" + (int)propStoreLength + "]\"";

		internal string AddMenu(int value) {
			StringBuilder result = new StringBuilder();
			result.Append("<p>");

			// Without options the value is on/off, and only 1 checks the box.
			if (options == null) {
				string isChecked = value == 1 ? " checked " : "";
				result.Append(@"<input type=""checkbox"" " + isChecked + @"onClick="""
					+ "click(" + FindSelection + @")"">");
				result.Append(name);
			}
			else {
				result.Append(name);
				result.Append(" : <select "
					+ "onChange=" + "click(" + FindSelection + @")>");
				int i = 0;
				foreach (string option in options) {
					// Option indices start at 0, so value 2 selects the third option.
					string selected = (i == value) ? " selected " : "";
					result.Append(@"<option value=""" + (i++) + "\"" + selected + ">" + option + "</option>");
				}
				result.Append("</select>");
			}
			result.Append("</p>");
			return result.ToString();
		}

		internal XElement SearchConnection(int value) {
			return new XElement(xmlName, new XAttribute("value", value));
		}

		/// <summary>
		/// A missing element falls back to the default option; a present but non-numeric value
		/// attribute throws, which aborts the whole file load in SetupProfile.CloseDisk.
		/// </summary>
		internal int LoadMethod(XElement element) {
			XElement content = element.Descendants(xmlName).FirstOrDefault();
			if (content == null)
				return defaultOption;
			return int.Parse(content.Attribute("value").Value);
		}

		internal int CheckActivator(string text)
		{
			if (text == null)
				return 0;
			int intVal;
			// Null or non-numeric text yields 0, e.g. "abc" gives 0 and "2" gives 2.
			if (!int.TryParse(text, out intVal))
				return 0;
			return intVal;
		}
	}
}
