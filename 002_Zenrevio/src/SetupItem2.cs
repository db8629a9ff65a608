using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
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

    /// <summary>
    /// Get Value of Cockpitsetup item in xml element
    /// <para>returns default value if not found by Name</para>
    /// </summary>
    /// <param name="xel">xml to find value (setups)</param>
    /// <returns></returns>
    internal int ImportEntry(XElement xel)
    {
        // Looks up only a direct child named by the key; when it is absent the registered
        // default (Code) is returned.
        XElement element = xel.Element(Key);
        if (element != null)
        {
            return StringToValue(element.Value);
        }
        return Code;
    }

    /// <summary>
    /// The stored text of a value: one of the variants (GetLabel's inverse, -1 when it is none of
    /// them), or the number itself for an item without variants.
    /// </summary>
    private int StringToValue(string text)
    {
        return Variants != null ? System.Array.IndexOf(Variants, text) : int.Parse(text);
    }
}
