/*
 * Adapts a Bus to a menu item: its id is the bus's hash code, its check is the bus's enabled
 * state, and its name lists one string per indexed entry.
 */
using System;
using System.Linq;

namespace AlteLin
{
    public class ItemWrapper : MenuItemBase
    {
        Bus bus;

        public ItemWrapper(Bus bus)
        {
            this.bus = bus;
        }

        public int EntityId
        {
            get
            {
                return bus.GetHashCode();
            }
        }

        public bool IsSameItem()
        {
            return bus.IsEnabled();
        }

        public string GetDisplayName()
        {
            int count = bus._9n1s5GeaR0xpJdaOGteGdfyjRe4((b) => b);

            // Reads entries 0 to count-1, so two entries give "(a, b)" and a count of zero gives
            // "()".
            return $"({string.Join(", ", from i in Enumerable.Range(0, count) select bus[i]._oRcolJJT4JKLB3HgmPvoBGMJ02l())})";
        }
    }
}
