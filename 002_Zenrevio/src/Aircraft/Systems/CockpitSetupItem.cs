/*
 * Keeps a registry of cockpit setup items shared across the process, keyed by
 * CockpitSetupItemsEnum and filled as each item is constructed. It converts item values to and
 * from XML child elements named by the item's id. CockpitSetup goes through GetAll to read and
 * write every item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ObdeTro;

namespace Aircraft_Systems
{
    partial class CockpitSetupItem : SetupItemBase
    {
        internal CockpitSetupItemsEnum ItemKey;

        private static Dictionary<CockpitSetupItemsEnum, CockpitSetupItem> all_cockpit_setup_items = new Dictionary<CockpitSetupItemsEnum, CockpitSetupItem>();

        internal static IEnumerable<string> GetIdsList ()
        {
            return all_cockpit_setup_items.Keys.Select(o => o.ToString());
        }

        internal static IEnumerable<CockpitSetupItem> FindByName(string type)
        {
            // Matches on the type field passed first to the constructor, not on name.
            return all_cockpit_setup_items.Values.Where(o => o.type == type);
        }

        internal static IEnumerable<CockpitSetupItem> GetAll()
        {
            // Returns the dictionary's live value view, so it reflects items registered later.
            return all_cockpit_setup_items.Values;
        }

        public CockpitSetupItem(string type, string name, string doc, CockpitSetupItemsEnum id, int defaultvalue) : base (type, id.ToString(), name, doc, defaultvalue)
        {
            this.ItemKey = id;
            // Registration happens under the lock; a later item with the same id replaces the
            // earlier one.
            lock(all_cockpit_setup_items)
            {
                all_cockpit_setup_items[id] = this;
            }
        }

        internal CockpitSetupItem(string type, string name, string doc, CockpitSetupItemsEnum id, int defaultvalue, params string[] subs) : this(type, name, doc, id, defaultvalue)
        {
            // Chaining runs the registering constructor first, then stores the extra strings.
            this.subs = subs;
        }

        /// <summary>
        /// return xml element for cockpitsetup.xml
        /// </summary>
        internal XElement ToElement (int value)
        {
            return new XElement(id, ValueToString(value));
        }

        /// <summary>
        /// Get Value of Cockpitsetup item in xml element
        /// <para>returns default value if not found by Name</para>
        /// </summary>
        /// <param name="xel">xml to find value (setups)</param>
        /// <returns></returns>
        internal int ReadValue(XElement xel)
        {
            XElement element = xel.Element(id);
            if (element != null)
            {
                // An element that exists but is empty still goes to StringToValue; only a missing
                // element gives defaultvalue.
                return StringToValue(element.Value);
            }
            return defaultvalue;
        }
    }
}
