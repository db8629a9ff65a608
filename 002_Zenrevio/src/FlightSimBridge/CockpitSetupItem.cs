/*
 * Describes one cockpit option by its label, group, description and default, passing the enum
 * value's name to the base as its key. Each constructed item registers itself in a shared lookup
 * by that enum value.
 */
using ObdeTro;
using System.Collections.Generic;

namespace FlightSimBridge
{
    internal class CockpitSetupItem : SetupItemBase
    {
        internal CockpitSetupItemsEnum Item;

        public CockpitSetupItem(string label, string group, string description, CockpitSetupItemsEnum item, int defaultValue) : base(label, item.ToString(), group, description, defaultValue)
        {
            Item = item;
            lock (_itemsByEnum)
            {
                // A later item with the same enum value replaces the earlier entry rather than
                // failing.
                _itemsByEnum[item] = this;
            }
        }
        internal CockpitSetupItem(string label, string group, string description, CockpitSetupItemsEnum item,int defaultValue, params string[] options) : this(label,group,description,item,defaultValue)
        {
            // Both constructors register the item, since this one chains to the first.
            labels = options;
        }

        static Dictionary<CockpitSetupItemsEnum, CockpitSetupItem> _itemsByEnum = new Dictionary<CockpitSetupItemsEnum, CockpitSetupItem>();
    }
}
