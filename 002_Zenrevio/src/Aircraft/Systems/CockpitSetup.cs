/*
 * Stores named cockpit setups in an XML document whose root is cockpitsetups, with one child per
 * setup and an activesetup attribute naming the one in use. CreateDefault reads that name, finds
 * the matching child and builds a setup in memory, taking each registered CockpitSetupItem's
 * stored value or its default. SetItemValue and ApplyAttributes edit the child matching this
 * instance's name. set_setup changes the root attribute and notifies listeners, and SaveSetup
 * writes the document out.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Linq;
using ObdeTro;

namespace Aircraft_Systems
{
    partial class CockpitSetup
    {
        #region serializer

        internal static void SaveSetup()
        {
            // The file name is relative, so the file is written in the process's current
            // directory.
            GetSetupDocument().Save("cockpitsetup.xml");
        }

        /// <summary>
        /// returns all names of setups
        /// </summary>
        internal static IEnumerable<string> GetItemNames()
        {
            try
            {
                // Except drops Default and also removes duplicate names, so two children named
                // Night yield one Night. On any exception the result is only Default, which the
                // success path never returns.
                return GetSetupDocument().Element("cockpitsetups").Elements().Select(o => o.Attribute("name")).NotNull().Select(o => o.Value).Except(new[] { "Default" });
            }
            catch
            {
                return new[] { "Default" };
            }
        }

        /// <summary>
        /// returns the active setup
        /// </summary>
        internal static string GetActiveSetup()
        {
            var x = GetSetupDocument().Element("cockpitsetups").Attribute("activesetup");
            if (x == null)
                return null;
            return x.Value;
        }

        #endregion

        #region "assorted"

        private string name;
        /// <summary>
        /// Holds one value for each item registered when the instance was built; GetXElement looks
        /// up every item registered at the time it runs.
        /// </summary>
        private Dictionary<CockpitSetupItemsEnum, int> setup_items = new Dictionary<CockpitSetupItemsEnum, int>();
        private static Dictionary<string, CockpitSetup> cockpit_setups = new Dictionary<string, CockpitSetup>();

        private bool IsDefault
        {
            get
            {
                return name == "Default";
            }
        }

        private CockpitSetup(XElement cockpitsetup)
        {
            // A child without a name attribute gives a null name, and the name lookups in
            // SetItemValue and ApplyAttributes then never match.
            name = cockpitsetup.Attribute("name") != null ? cockpitsetup.Attribute("name").Value : null;
            // Each item returns either its parsed stored value or its default, so a missing
            // element leaves no gap.
            foreach (var ci in CockpitSetupItem.GetAll())
            {
                var value = ci.ReadValue(cockpitsetup);
                setup_items[ci.ItemKey] = value;
            }
        }

        /// <summary>
        /// return cockpit setup with default values
        /// </summary>
        private CockpitSetup()
            : this(new XElement("default"))
        {
        }

        /// <summary>
        /// clone
        /// </summary>
        internal CockpitSetup(CockpitSetup x)
        {
            // Only the values are copied; name stays null, so the clone matches no stored setup in
            // later name lookups.
            foreach (var setup_item in x.setup_items.Keys)
            {
                setup_items[setup_item] = x.setup_items[setup_item];
            }
        }

        internal static CockpitSetup CreateDefault()
        {
            var configname = GetActiveSetup();
            if (configname == null)
            {
                return new CockpitSetup();
            }
            else
            {
                // The first child with a matching name wins; activesetup="Night" with no Night
                // child falls through to defaults.
                var q = GetSetupDocument().Element("cockpitsetups").Elements().FirstOrDefault(o =>
                {
                    var xa = o.Attribute("name");
                    if (xa == null)
                        return false;
                    return xa.Value == configname;
                });
                if (q == null)
                {
                    return new CockpitSetup();
                }
                else
                {
                    return new CockpitSetup(q);
                }
            }
        }

        internal void ApplyAttributes(Dictionary<string, string> setup_options)
        {
            // The setup is found by this instance's name; only child elements that already exist
            // are replaced, and setup_items is left as it was.
            var cockpitsetup = GetSetupDocument().Element("cockpitsetups").Elements().FirstOrDefault(o =>
            {
                var xa = o.Attribute("name");
                if (xa == null)
                    return false;
                return xa.Value == name;
            });
            foreach (var value in setup_options)
            {
                var element = new XElement(value.Key, value.Value);
                element.Name = value.Key;
                element.Value = value.Value;
                cockpitsetup.Element(value.Key).ReplaceWith(element);
            }
        }

        internal void SetItemValue(CockpitSetupItem cockpit_setup_item, int value)
        {
            var cockpitsetup = GetSetupDocument().Element("cockpitsetups").Elements().FirstOrDefault(o =>
            {
                var xa = o.Attribute("name");
                if (xa == null)
                    return false;
                return xa.Value == name;
            });
            var xe = cockpit_setup_item.ToElement(value);
            // Listeners are notified before the XML is updated; a setup with no stored element
            // has nothing to update.
            SetupChanged(this, cockpit_setup_item);
            if (cockpitsetup == null)
                return;
            // Adding or replacing keeps at most one element per item, so ReadValue finds the new
            // value; setup_items itself is not updated.
            if (cockpitsetup.Element(xe.Name) == null)
            {
                cockpitsetup.Add(xe);
            }
            else
            {
                cockpitsetup.Element(xe.Name).ReplaceWith(xe);
            }
        }

        internal static void set_setup(string name)
        {
            var a = GetSetupDocument().Element("cockpitsetups").Attribute("activesetup");
            if (a == null)
            {
                GetSetupDocument().Element("cockpitsetups").Add(new XAttribute("activesetup", name));
            }
            else
            {
                a.Value = name;
            }
            // This must come after the attribute write, because CreateDefault reads activesetup
            // back from the document; a name with no matching child gives default values.
            SetupChanged(CreateDefault());
        }

        private XElement GetXElement()
        {
            var cockpitsetup = new XElement("cockpitsetup");
            // SetAttributeValue with a null name leaves the attribute out, as happens for
            // default-built or cloned setups.
            cockpitsetup.SetAttributeValue("name", name);
            foreach (var ci in CockpitSetupItem.GetAll())
            {
                var xe = ci.ToElement(this.setup_items[ci.ItemKey]);
                cockpitsetup.Add(xe);
            }
            return cockpitsetup;
        }

        #endregion
    }
}
