/*
 * Holds cockpit option values keyed by CockpitSetupItemsEnum, built either from an XML element or
 * by copying another setup. A static table keeps setups by name, and SaveToFile writes the whole
 * collection as one XML document.
 */
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace FlightSimBridge
{
    partial class CockpitSetup
    {
        string _name;
        Dictionary<CockpitSetupItemsEnum, int> _options = new Dictionary<CockpitSetupItemsEnum, int>();

        static Dictionary<string, CockpitSetup> _cockpitSetups = new Dictionary<string, CockpitSetup>();

        public string Name
        {
            get { return _name;  }
            private set { _name = value;  }
        }

        bool IsDefaultSetup { get { return Name == "Default"; } }

        internal static void SaveToFile()
        {
            XDocument cockpitSetupDoc = GetCockpitSetupsXDoc();
            // The relative file name resolves against the process's current working directory.
            cockpitSetupDoc.Save("cockpitsetup.xml");
        }

        /// <summary>
        /// The element has no name attribute, so Name is null and IsDefaultSetup is false for a
        /// setup built this way.
        /// </summary>
        private CockpitSetup() : this(new XElement("default"))
        {
        }

        CockpitSetup(XElement e)
        {
            Name = e.Attribute("name") != null ? e.Attribute("name").Value : null;
            foreach (var cockpitSetupOption in CockpitSetupItem.GetAllItems())
            {
                // Each item returned by GetAllItems reads its own value from the element, so the
                // dictionary gets one entry per item.
                var value = cockpitSetupOption.GetSetupValueFromXElement(e);
                _options[cockpitSetupOption.Item] = value;
            }
        }

        /// <summary>
        /// Copies option values only, so the new setup's Name stays null.
        /// </summary>
        internal CockpitSetup(CockpitSetup from)
        {
            foreach (var o in from._options.Keys)
            {
                _options[o] = from._options[o];
            }
        }
    }
}
