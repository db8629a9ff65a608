/*
 * Holds a named set of integer values, one per setup item kind, read from an XML element or copied
 * from another profile, and writes the setup out as an XML file.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Cockpit
{
    internal partial class SetupProfile
    {
        private static Dictionary<string, SetupProfile> profiles = new Dictionary<string, SetupProfile>();

        private string name;
        public string Name { get => name; private set => name = value; }
        private bool IsDefault => Name == "Default";
        private Dictionary<ObdeTro.CockpitSetupItemsEnum, int> itemValues = new Dictionary<ObdeTro.CockpitSetupItemsEnum, int>();

        private SetupProfile(XElement element)
        {
            // A missing name attribute leaves Name null, and IsDefault then compares false.
            Name = element.Attribute("name") != null
                ? element.Attribute("name").Value
                :
                null;

            foreach (var item in SetupItem.GetAllItems())
            {
                var value = item.ImportEntry(element);

                itemValues[item.ItemKind] = value;
            }
        }

        /// <summary>
        /// Reads from an empty element named default, so each item's value is whatever ImportEntry
        /// yields when the element holds no entry for it.
        /// </summary>
        private SetupProfile() : this(new XElement("default"))
        {
        }

        /// <summary>
        /// Only the item values are copied, so the copy's Name stays null.
        /// </summary>
        internal SetupProfile(SetupProfile other)
        {
            foreach (var key in other.itemValues.Keys)
            {
                itemValues[key] = other.itemValues[key];
            }
        }

        /// <summary>
        /// The relative file name resolves against the process's current directory.
        /// </summary>
        internal static void SaveSetup() => ToXDocument().Save("cockpitsetup.xml");
    }
}
