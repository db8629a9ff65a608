/*
 * Holds named cockpit setups, each a map from setup item kind to an integer value, along with the
 * catalog of items those setups are built from. A setup is created from an XML element: its name
 * comes from the name attribute, and each value comes from asking every item returned by
 * GetAllItems to read that element. Item objects register themselves by kind in a static
 * dictionary as soon as they are constructed. Most other operations get a delegate from
 * Module1.Invoke by number and call it, passing this instance when one exists. These include
 * lookup, renaming, overrides, counting and XML export.
 */
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace AircraftSystems
{
	internal class CockpitSetup
	{
		internal static void ResetAllSetups()
		{
            try { ((ResetAllHandler)Module1.Invoke.Invoke(911))(); } catch { throw; }
        }

		internal static CockpitSetup GetSetupByName(string name)
		{
            try { return ((SetupLoader)Module1.Invoke.Invoke(912))(name); } catch { throw; }
        }

		internal void RenameSetup(string name)
		{
            try { ((SetupRenamer)Module1.Invoke.Invoke(913))(this, name); } catch { throw; }
        }

		internal static void SaveToFile()
		{
			// The file name is relative, so it resolves against the current working directory.
			// XDocument.Save replaces any file already there.
			ToXmlDocument().Save("cockpitsetup.xml");
		}

		internal static IEnumerable<string> GetSetupNames()
		{
            try { return ((SetupNamesProvider)Module1.Invoke.Invoke(914))(); } catch { throw; }
        }

		internal static string GetCurrentSetupName()
		{
            try { return ((ActiveSetupNameProvider)Module1.Invoke.Invoke(915))(); } catch { throw; }
        }

		internal int CountEnabledItems()
		{
            try { return ((ItemCountProvider)Module1.Invoke.Invoke(916))(this); } catch { throw; }
        }

		internal int GetItemValue(CockpitSetupItemsEnum item)
		{
            try { return ((ItemValueProvider)Module1.Invoke.Invoke(917))(this, item); } catch { throw; }
        }

		internal Dictionary<CockpitSetupItemsEnum, int> GetItemValues()
		{
            try { return ((ItemValuesProvider)Module1.Invoke.Invoke(918))(this); } catch { throw; }
        }
        private static XDocument ToXmlDocument()
        {
            try { return ((XmlDocumentLoader)Module1.Invoke.Invoke(919))(); } catch { throw; }
        }

        private XElement ToXmlElement()
        {
            try { return ((XmlElementBuilder)Module1.Invoke.Invoke(920))(this); } catch { throw; }
        }
        private string name;

		public string Name
		{
			get
			{
				return name;
			}
			private set
			{
				name = value;
			}
		}

		/// <summary>
		/// String == compares ordinally and is case-sensitive, so a Name of default or a null Name
		/// gives false.
		/// </summary>
		private bool IsDefault
		{
			get
			{
				return Name == "Default";
			}
		}

		/// <summary>
		/// Each instance owns its own dictionary, so one setup's values never alias another's.
		/// </summary>
		private Dictionary<CockpitSetupItemsEnum, int> itemValues = new Dictionary<CockpitSetupItemsEnum, int>();

		/// <summary>
		/// Static map from setup name to setup, shared by all instances.
		/// </summary>
		private static Dictionary<string, CockpitSetup> setups = new Dictionary<string, CockpitSetup>();

		private CockpitSetup(XElement element)
		{
			// A missing name attribute leaves Name null rather than empty.
			Name = ((element.Attribute("name") != null) ? element.Attribute("name").Value : null);
			foreach (CockpitSetupItem item in CockpitSetupItem.GetAllItems())
			{
				int value = item._MvyyLwYAUmcGQNwsMzRDjcgxyVR(element);
                // The indexer overwrites, so if two items share a kind, the value read by the
                // later item wins.
                itemValues[item.setupItemKind] = value;
			}
		}

		/// <summary>
		/// The element has no name attribute, so this setup starts with a null Name. Every item
		/// value is read from an element that has no attributes or children.
		/// </summary>
		private CockpitSetup()
			: this(new XElement("default"))
		{
		}

		/// <summary>
		/// Only item values are copied into this instance's new dictionary. Name is left null, and
		/// later changes to either setup do not reach the other.
		/// </summary>
		internal CockpitSetup(CockpitSetup source)
		{
			foreach (CockpitSetupItemsEnum item in source.itemValues.Keys)
			{
				itemValues[item] = source.itemValues[item];
			}
		}

		internal static CockpitSetup CreateDefaultSetup()
		{
            try { return ((DefaultSetupFactory)Module1.Invoke.Invoke(921))(); } catch { throw; }
		}

		internal void ApplyOverrides(Dictionary<string, string> overrides)
		{
            try { ((OverridesApplier)Module1.Invoke.Invoke(922))(this, overrides); } catch { throw; }
        }
        internal void SetItemValue(CockpitSetupItem item, int value)
        {
            try { ((ItemValueSetter)Module1.Invoke.Invoke(923))(this, item, value); } catch { throw; }
        }

		internal static void SetActiveSetupName(string name)
		{
            try { ((ActiveSetupSetter)Module1.Invoke.Invoke(924))(name); } catch { throw; }
        }
        private delegate void ResetAllHandler();
        private delegate CockpitSetup SetupLoader(string p0);
        private delegate void SetupRenamer(CockpitSetup p0, string p1);
        private delegate IEnumerable<string> SetupNamesProvider();
        private delegate string ActiveSetupNameProvider();
        private delegate int ItemCountProvider(CockpitSetup p0);
        private delegate int ItemValueProvider(CockpitSetup p0, CockpitSetupItemsEnum p1);
        private delegate Dictionary<CockpitSetupItemsEnum, int> ItemValuesProvider(CockpitSetup p0);
        private delegate XDocument XmlDocumentLoader();
        private delegate XElement XmlElementBuilder(CockpitSetup p0);
        private delegate CockpitSetup DefaultSetupFactory();
        private delegate void OverridesApplier(CockpitSetup p0, Dictionary<string, string> p1);
        private delegate void ItemValueSetter(CockpitSetup p0, CockpitSetupItem p1, int p2);
        private delegate void ActiveSetupSetter(string p0);
    }
    internal class CockpitSetupItem : CockpitSetupItemBase
	{
		/// <summary>
		/// Registry of items keyed by kind, filled by the public constructor.
		/// </summary>
		private static Dictionary<CockpitSetupItemsEnum, CockpitSetupItem> itemsByKind = new Dictionary<CockpitSetupItemsEnum, CockpitSetupItem>();

		internal CockpitSetupItemsEnum setupItemKind;

		internal static IEnumerable<string> GetAllItemNames()
		{
            try { return ((ItemNamesProvider)Module1.Invoke.Invoke(925))(); } catch { throw; }
        }

		internal static IEnumerable<CockpitSetupItem> GetItemsByName(string name)
		{
            try { return ((ItemsByNameFinder)Module1.Invoke.Invoke(926))(name); } catch { throw; }
        }

		internal static IEnumerable<CockpitSetupItem> GetAllItems()
		{
            try { return ((AllItemsProvider)Module1.Invoke.Invoke(927))(); } catch { throw; }
        }

		/// <summary>
		/// The second base argument is kind.ToString(). Registration runs under a lock on
		/// itemsByKind, so constructing a second item of the same kind replaces the first in the
		/// registry.
		/// </summary>
		public CockpitSetupItem(string group, string label, string description, CockpitSetupItemsEnum kind, int defaultValue)
			: base(group, kind.ToString(), label, description, defaultValue)
		{
			setupItemKind = kind;
			lock (itemsByKind)
			{
				itemsByKind[kind] = this;
			}
		}

		/// <summary>
		/// Runs the five-argument constructor first, so the item is already registered before its
		/// options are stored.
		/// </summary>
		internal CockpitSetupItem(string group, string label, string description, CockpitSetupItemsEnum kind, int defaultValue, params string[] options)
			: this(group, label, description, kind, defaultValue)
		{
			// The params array is stored as given. Calling without options stores an empty array,
			// not null.
			_zTXzFLMOIOs5BiHpMKLPaOgahxs = options;
		}

		internal string DisplayName
		{
			get
            {
                try { return ((DisplayNameProvider)Module1.Invoke.Invoke(928))(this); } catch { throw; }
            }
		}

        /// <summary>
        /// Turns a raw integer value into text through a fetched delegate that receives this item
        /// and the value.
        /// </summary>
        internal string FormatValue(int value)
        {
            try { return ((ValueFormatter)Module1.Invoke.Invoke(929))(this, value); } catch { throw; }
        }
        private delegate IEnumerable<string> ItemNamesProvider();
        private delegate IEnumerable<CockpitSetupItem> ItemsByNameFinder(string p0);
        private delegate IEnumerable<CockpitSetupItem> AllItemsProvider();
        private delegate string DisplayNameProvider(CockpitSetupItem p0);
        private delegate string ValueFormatter(CockpitSetupItem p0, int p1);
    }
}
