/*
 * Holds an immutable pair of integer bounds, start and end. The constructor sets them once and the
 * non-inlined property getters read them back; nothing checks their order.
 */
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    struct IndexRange
    {
        readonly int start;
        readonly int end;
        public int Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return start; }
        }
        public int End
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return end; }
        }
        public IndexRange(int start, int end)
        {
            this.start = start;
            this.end = end;
        }
    }
}
