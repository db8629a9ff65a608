using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using ObdeTro;

internal partial class CockpitProfile
{
    //Represents a cockpit setup file.

    private string name;
    /// <summary>
    /// A profile counts as default purely by its name, so a stored profile named "Default" is
    /// treated the same way.
    /// </summary>
    private bool IsDefault { [MethodImpl(MethodImplOptions.NoInlining)]get { return name == "Default"; } }

    /// <summary>
    /// Returns the cockpit setup with the given name.
    /// </summary>
    internal static CockpitProfile Load(string name)
    {
        // Lookups share one lock on the profile table; EnumerateNames reads the table without it.
        lock (profiles)
        {
            if (profiles.ContainsKey(name))
            {
                return profiles[name];
            }
            else
            {
                // Any unknown name falls back to this entry; it throws KeyNotFoundException if no
                // profile of that name is stored.
                return profiles["New cockpit setup"];
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SaveToFile()
    {
        // Written relative to the current working directory and overwrites any existing file
        // there.
        GetSetupDocument().Save("cockpitsetup.xml");
    }

    internal static IEnumerable<string> EnumerateNames()
    {
        // Skips the profiles that pass IsDefault, so the result holds every stored name except
        // "Default".
        return profiles.Values.Where(o => !o.IsDefault).Select(o => o.name);
    }

    /// <summary>
    /// Gets the value of a specific cockpit setup item.
    /// </summary>
    internal int GetItemValue(CockpitSetupItemsEnum key)
    {
        return GetItemValues()[key];
    }

    private Dictionary<CockpitSetupItemsEnum, int> itemValues = new Dictionary<CockpitSetupItemsEnum, int>();

    /// <summary>
    /// Returns the number defining the value for a given item by its item enum.
    /// </summary>
    internal Dictionary<CockpitSetupItemsEnum, int> GetItemValues()
    {
        return itemValues;
    }

    /// <summary>
    /// Loads the cockpit setup file inote ram
    /// </summary>
    private CockpitProfile(XElement element)
    {
        // A missing name attribute leaves the name null.
        name = element.Attribute("name") != null ? element.Attribute("name").Value : null;
        // Every catalogued item gets a value, so the catalogue must be filled before any profile
        // is built.
        foreach (SetupItem2 item in SetupItem2.GetItems())
        {
            int value = item.ImportEntry(element);
            itemValues[item.ItemKind] = value;
        }
    }

    /// <summary>
    /// Loads a default profile if an xml element is not present.
    /// </summary>
    private CockpitProfile() : this(new XElement("default")) { }

    /// <summary>
    /// Creates a copy instance of setup file.
    /// </summary>
    internal CockpitProfile(CockpitProfile other)
    {
        // The copy takes values only; its name stays null until set.
        foreach (CockpitSetupItemsEnum key in other.itemValues.Keys)
        {
            itemValues[key] = other.itemValues[key];
        }
    }

    /// <summary>
    /// Generates the profile of the setup cockpitsetup.xml names active, or a new profile with all default values.
    /// </summary>
    internal static CockpitProfile CreateDefault()
    {
        var configname = GetActiveSetup();
        if (configname == null)
        {
            // The parameterless constructor imports from an empty element, so every item takes
            // whatever ImportEntry yields without stored data.
            return new CockpitProfile() { name = "Default" };
        }
        else
        {
            // Takes the first element whose name matches; a stale active name with no match
            // falls back to defaults.
            var q = GetSetupDocument().Element("cockpitsetups").Elements().FirstOrDefault(o =>
            {
                var xa = o.Attribute("name");
                if (xa == null)
                    return false;
                return xa.Value == configname;
            });
            if (q == null)
            {
                return new CockpitProfile() { name = "Default" };
            }
            else
            {
                return new CockpitProfile(q);
            }
        }
    }

    /// <summary>
    /// returns the active setup
    /// </summary>
    internal static string GetActiveSetup()
    {
        // Returns null when the attribute is absent, and CreateDefault then builds a setup
        // from defaults only.
        var x = GetSetupDocument().Element("cockpitsetups").Attribute("activesetup");
        if (x == null)
            return null;
        return x.Value;
    }

    private static XDocument setupDocument;

    /// <summary>
    /// The stored setups: cockpitsetup.xml in the working directory (where SaveToFile writes it),
    /// read once; with no file there are none.
    /// </summary>
    private static XDocument GetSetupDocument()
    {
        if (setupDocument == null)
            setupDocument = File.Exists("cockpitsetup.xml") ? XDocument.Load("cockpitsetup.xml") : new XDocument(new XElement("cockpitsetups"));
        return setupDocument;
    }

    /// <summary>
    /// Changes a single cockpit setup setting according to a key and new value.
    /// </summary>
    internal void SetItemValue(SetupItem2 item, int value)
    {
        // Adds the item if it was absent, so the dictionary can grow beyond the catalogue.
        itemValues[item.ItemKind] = value;
    }

    private static Dictionary<string, CockpitProfile> profiles = new Dictionary<string, CockpitProfile>();
}
