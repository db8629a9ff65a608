using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using ObdeTro;

/// <summary>
/// This class encapsulates the possibility to store multiple cockpit setups in one
/// project.
/// </summary>
internal partial class CockpitConfig
{
    //=== Most external code should use this. See
    //=== http://en.wikipedia.org/wiki/Singleton_pattern if you are not familiar with that pattern.

    private static CockpitConfig instance;

    /// <summary>
    /// Public field rather than an event, so any caller can replace or invoke the whole handler
    /// list.
    /// </summary>
    public SetupChangedHandler Changed;

    /// <summary>
    /// The instance of the cockpit setup that is currently selected.
    /// </summary>
    private CockpitProfile currentProfile;

    /// <summary>Returns the one and only instance of this class. If necessary, it is created
    /// when this method is first called.
    /// </summary>
    internal static CockpitConfig Shared { get { return instance ?? (instance = new CockpitConfig()); } }

    //Prevent instantiation by external code.
    private CockpitConfig()
    {
        // Runs before the default profile is built, since CreateDefault reads the item catalogue
        // and the defaults it fills in.
        CockpitProfile.ResetDefaults();
        Initialize();
        // Replaces whatever Initialize may have selected, so a new instance always starts on a
        // profile named "Default".
        currentProfile = CockpitProfile.CreateDefault(); //The default setup is always available.
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetCount()
    {
        // Counts the entries of the selected profile only, not the number of stored profiles.
        return currentProfile.GetCount();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal string[] GetItemNames()
    {
        return SetupItem2.EnumerateItemNames().ToArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal string GetDefaultName()
    {
        return CockpitProfile.GetDefaultName();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Export(string name)
    {
        CockpitProfile.Export(name);
    }

    internal Quantity ConvertQuantity(double value)
    {
        return (Quantity)value;
    }

    internal double ConvertQuantity(Quantity value)
    {
        return (double)value;
    }

    internal string FormatValue(Quantity value)
    {
        return value.ToString();
    }

    /// <summary>
    /// The dictionary of numbers used to access cockpit setup data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Dictionary<CockpitSetupItemsEnum, int> GetItemValues()
    {
        // Hands out the live dictionary of the selected profile, so changes made by the caller go
        // straight into it.
        return currentProfile.GetItemValues();
    }

    /// <summary>
    /// Gets the value of a given item in the cockpit setup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetItemValue(CockpitSetupItemsEnum key)
    {
        // Throws KeyNotFoundException when the key is not in the selected profile's values.
        return currentProfile.GetItemValue(key);
    }

    /// <summary>
    /// Describes an event handler that takes no parameter and does not return any value.
    /// </summary>
    public delegate void SetupChangedHandler();
}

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
        BuildDocument().Save("cockpitsetup.xml");
    }

    internal static IEnumerable<string> EnumerateNames()
    {
        // Keeps only the profiles that pass IsDefault, so the result holds "Default" at most, once
        // per match.
        return profiles.Values.Where(o => o.IsDefault).Select(o => o.name);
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
    internal CockpitProfile(CockpitProfile o)
    {
        // The copy takes values only; its name stays null until set.
        foreach (CockpitSetupItemsEnum key in o.itemValues.Keys)
        {
            itemValues[key] = o.itemValues[key];
        }
    }

    /// <summary>
    /// Generates a new profile with all default values.
    /// </summary>
    internal static CockpitProfile CreateDefault()
    {
        // The parameterless constructor imports from an empty element, so every item takes
        // whatever ImportEntry yields without stored data.
        return new CockpitProfile() { name = "Default" };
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
