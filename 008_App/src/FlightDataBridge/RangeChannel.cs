/*
 * A subscription that carries IndexRange values over a named Channel. It stores a fixed capacity
 * given at construction.
 */
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    partial class RangeChannel : Subscription<IndexRange>
    {
        readonly int capacity;
        public RangeChannel(Channel channel,
            string name, int capacity)
            : base(channel, name)
        {
            this.capacity = capacity;
        }
    }
}
