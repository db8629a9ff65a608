/*
 * Describes one cockpit setup option with a title, category, description and integer default, and
 * records each constructed instance in a shared static registry keyed by its kind.
 */
using ObdeTro;
using System.Collections.Generic;

namespace Cockpit
{
    internal class SetupItem : DeviceDescriptor2
    {
        internal CockpitSetupItemsEnum ItemKind;

        private static Dictionary<CockpitSetupItemsEnum, SetupItem> items = new Dictionary<CockpitSetupItemsEnum, SetupItem>();

        public SetupItem(string title, string category, string description, CockpitSetupItemsEnum itemKind, int defaultValue) : base(title, itemKind.ToString(), category, description, defaultValue)
        {
            ItemKind = itemKind;
            // Writes to the registry are serialized by locking the dictionary itself. An item
            // built with an already registered kind replaces the earlier entry.
            lock (items)
            {
                items[itemKind] = this;
            }
        }

        /// <summary>
        /// Runs the main constructor first, so the item is already registered before its Variants
        /// are set.
        /// </summary>
        internal SetupItem(string title, string category, string description, CockpitSetupItemsEnum itemKind, int defaultValue, params string[] variants) : this(title, category, description, itemKind, defaultValue)
        {
            Variants = variants;
        }
    }
}
