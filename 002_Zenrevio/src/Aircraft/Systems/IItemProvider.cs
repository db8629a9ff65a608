/*
 * Supplies a read-only collection of ItemDescriptor values through GetItems.
 */
using System.Collections.ObjectModel;

namespace Aircraft_Systems
{
    internal interface IItemProvider
    {
        ReadOnlyCollection<ItemDescriptor> GetItems();
    }
}
