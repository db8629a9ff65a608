/*
 * Holds a list of Item together with a settable position into it. The position starts at -1,
 * before the first element, and nothing here limits it to the list's bounds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    class ListCursor
    {
        private readonly List<Item> items;
        private int index = -1;
        public int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return index; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { index = value; }
        }

        public List<Item> Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return items; }
        }

        public ListCursor(List<Item> items)
        {
            this.items = items;
        }
    }
}
