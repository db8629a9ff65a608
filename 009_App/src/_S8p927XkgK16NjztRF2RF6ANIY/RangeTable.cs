/*
 * Groups a flat list of integers into consecutive start and end pairs, each stored as a segment
 * with tag 0.
 */
using System.Collections.Generic;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    internal class RangeTable
    {
        public struct Segment { public
            int Start, End, Tag; }
        public Segment[] Segments;
        public RangeTable(params int[] values)
        {
            List<Segment> list = new List<Segment>();
            int index = 0;
            // An odd count drops the last value, so (1,2,3) yields one segment from 1 to 2.
            for (int i = 0; i < values.Length / 2; i++) list.Add(new Segment { Start = values[index++],
                End = values[index++], Tag = 0 });
            Segments = list.ToArray();
        }
    }
}
