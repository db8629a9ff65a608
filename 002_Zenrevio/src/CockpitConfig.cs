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
        // Replaces whatever Initialize may have selected, so a new instance always starts on the
        // active setup of cockpitsetup.xml, or on a profile named "Default".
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
