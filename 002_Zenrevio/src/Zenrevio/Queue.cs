/*
 * Keeps named profiles, each mapping every registered setup item to an integer, in one locked
 * static table keyed by name, where the empty name marks the default. CloseDisk fills the table
 * from the XML document and then guarantees a default exists. Callers take a copy by name, fill it
 * from posted form values, and store it under a name, which rewrites the whole document. Profiles
 * are also rendered as an HTML list of load links, and non-default ones can be deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using ObdeTro;
using System.Text;

namespace ZenreVio {
	internal sealed class SetupProfile {

		private string name;
		private Dictionary<CockpitSetupItemsEnum, int> values = new Dictionary<CockpitSetupItemsEnum, int>();

		private SetupProfile(XElement element) {
			name = element.Attribute("name")?.Value ?? "";
			// Every registered item gets a value, either from the element or from the item's
			// default, so items must be registered before profiles are loaded.
			foreach (var setupItem in MenuItemOptions.BatchBuildStub())
			{
				int itemAttr = setupItem.LoadMethod(element);
				values[setupItem.propStoreLength] = itemAttr;
			}
		}

		/// <summary>
		/// An empty element gives every item its default option.
		/// </summary>
		private SetupProfile() : this(new XElement("menu")) {}

		internal SetupProfile(SetupProfile other)
		{
			// Copies only the values; the name stays unset until FindSelection assigns one.
			foreach (var key in other.values.Keys)
			{
				values[key] = other.values[key];
			}
		}

		private static Dictionary<string, SetupProfile> profiles = new Dictionary<string, SetupProfile>();

		private bool IsDefault => name == "";

		internal static void CloseDisk() {
			try {
				// A missing file falls through to ensuring a default exists; a file that cannot
				// be read or parsed throws, so no later save replaces its profiles with defaults.
				foreach (XElement node in XDocument.Load("@").Descendants("menu")) {
					var menu = new SetupProfile(node);
					lock (profiles)
						profiles[menu.name] = menu;
				}
			}
			catch (System.IO.FileNotFoundException) {}
			// After loading, a profile with the empty name, which IsDefault treats as the default,
			// is always present.
			if (!profiles.ContainsKey("")) {
				SetupProfile newMenu = new SetupProfile();
				newMenu.name = "";
				lock (profiles)
					profiles[""] = newMenu;
			}
		}

		internal static SetupProfile BatchBuildStub(string profileName)
		{
			lock (profiles) {
				// Returns a copy, so edits stay out of the shared table until FindSelection stores
				// them; an unknown name yields all defaults.
				return profiles.ContainsKey(profileName) ? new SetupProfile(profiles[profileName]) : new SetupProfile();
			}
		}

		internal void FindSelection(string profileName) {
			// Stores this instance itself, replacing any profile of that name, then saves every
			// profile.
			name = profileName;
			lock (profiles)
				profiles[profileName] = this;
			AddMenu();
		}

		internal static void AddMenu() {
			CreateDocument().Save("@");
		}

		internal static IEnumerable<string> SearchConnection()
		{
			lock (profiles) {
				return profiles.Keys;
			}
		}

		internal static string LoadMethod()
		{
			StringBuilder output = new StringBuilder();
			lock (profiles)
			{
				foreach (string profileName in profiles.Keys)
					output.Append("<li><a onclick=\"" + WebUtility.HtmlEncode("load('" + JsStringEncode(profileName) + "')") + "\">" + WebUtility.HtmlEncode(profileName) + "</a></li>");
			}
			return output.ToString();
		}

		private static string JsStringEncode(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text)
			{
				if (c == '\\' || c == '\'' || c == '"' || c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
					sb.Append("\\u").Append(((int)c).ToString("x4"));
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		internal int CheckActivator() {
			lock (profiles)
			{
				// Mixes the profile count with each value shifted left by 4, 7, 10 and onward,
				// wrapping modulo 32. With 2 profiles and values 1 and 1, this gives 2 ^ 16 ^ 128
				// = 146.
				int res = profiles.Count();
				int i = 4;
				foreach (int val in values.Values) {
					res ^= val << i;
					i = (i + 3) % 32;
				}
				return res;
			}
		}

		internal int InsertNode(CockpitSetupItemsEnum item)
		{
			return values.ContainsKey(item) ? values[item] : 0;
		}

		internal Dictionary<CockpitSetupItemsEnum, int> SortDeployment()
		{
			Dictionary<CockpitSetupItemsEnum, int> res = new Dictionary<CockpitSetupItemsEnum, int>();
			foreach (MenuItemOptions item in MenuItemOptions.BatchBuildStub()) {
				res[item.propStoreLength] = InsertNode(item.propStoreLength);
			}
			return res;
		}

		private static XDocument CreateDocument()
		{
			XDocument res = new XDocument();
			XElement menus = new XElement("profiles");
			lock (profiles)
			{
				foreach (SetupProfile menu in profiles.Values)
				{
					menus.Add(menu.ToXml());
				}
			}
			res.Add(menus);
			return res;
		}

		private XElement ToXml()
		{
			var elt = new XElement("menu", new XAttribute("name", name));
			foreach (MenuItemOptions setup in MenuItemOptions.BatchBuildStub()) {
				// Items with no stored value are written as 0.
				int value = values.ContainsKey(setup.propStoreLength) ? values[setup.propStoreLength] : 0;
				elt.Add(setup.SearchConnection(value));
			}
			return elt;
		}

		internal static SetupProfile BatchBuildMethod()
		{
			lock (profiles)
			{
				// Returns the stored default instance, not a copy, so changes to it alter the
				// shared table.
				SetupProfile menu = profiles.Values.Where(profile => profile.IsDefault).FirstOrDefault();
				return menu ?? new SetupProfile();
			}
		}

		internal void NavigateConnection(Dictionary<string, string> postedValues)
		{
			foreach (var setup in MenuItemOptions.BatchBuildStub())
			{
				// A missing posted key counts as "0", so absent fields set the item to 0.
				string val = postedValues.ContainsKey(setup.FindSelection) ? postedValues[setup.FindSelection] : "0";
				int intVal = setup.CheckActivator(val);
				values[setup.propStoreLength] = intVal;
			}
		}

		internal void OrderMenuItem(MenuItemOptions item, int value)
		{
			values[item.propStoreLength] = value;
		}

		internal static void FormatXmlFile(string profileName)
		{
			lock (profiles)
			{
				// The default profile is never removed, and a successful removal rewrites the
				// file.
				if (profiles.ContainsKey(profileName) && !profiles[profileName].IsDefault)
				{
					bool res = profiles.Remove(profileName);
					AddMenu();
				}
			}
		}
	}
}
