using System.Collections.Generic;
using System.Linq;
using ObdeTro;

internal class SetupItem2 : DeviceDescriptor2
{
    internal CockpitSetupItemsEnum ItemKind;

    /// <summary>
    /// Gets the names of the cockpit items encapsulated in the CockpitSetupItemsEnum enum.
    /// </summary>
    internal static IEnumerable<string> EnumerateItemNames()
    {
        // Names follow the catalogue's key order, which matches GetItems.
        return Catalog.Keys.Select(o => o.ToString());
    }

    /// <summary>
    /// Gets all loaded cockpit setup items.
    /// These can be used for working with XML and serialization.
    /// </summary>
    internal static IEnumerable<SetupItem2> GetItems()
    {
        return Catalog.Values;
    }

    private static Dictionary<CockpitSetupItemsEnum, SetupItem2> Catalog = new Dictionary<CockpitSetupItemsEnum, SetupItem2>();

    /// <summary>
    /// Constructor for class-name cockpit setups.
    /// </summary>
    public SetupItem2(string title, string label, string tooltip, CockpitSetupItemsEnum kind, int defaultValue) : base(title, kind.ToString(), label, tooltip, defaultValue)
    {
        ItemKind = kind;
        // A later item of the same kind replaces the earlier one in the catalogue.
        lock (Catalog)
        {
            Catalog[kind] = this;
        }
    }

    /// <summary>
    /// Constructor for class-name cockpit setups that also takes the variants of the item.
    /// </summary>
    internal SetupItem2(string title, string label, string tooltip, CockpitSetupItemsEnum kind, int defaultValue, params string[] variants) : this(title, label, tooltip, kind, defaultValue)
    {
        this.Variants = variants;
    }

    /// <summary>
    /// The name of a cockpit setup item, this should not be confused with the label/tooltip of the item.
    /// </summary>
    internal string DisplayName { get { return ItemKind.ToString(); } }

    /// <summary>
    /// Picks one out of a number of parameter given for cockpit setup items. This is the value for one item.
    /// </summary>
    internal string GetLabel(int index)
    {
        // Throws if Variants is null or the index is outside the variant list.
        return Variants[index];
    }
}
