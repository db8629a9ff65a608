/*
 * Supplies an enumerable sequence of ProviderItem objects.
 */
using System.Collections.Generic;

namespace FlightSimBridge
{
    interface IItemProvider
    {
        IEnumerable<ProviderItem> GetItems();
    }
}
