/*
 * Groups a flat list of doubles into consecutive start and end pairs, each stored as a segment
 * whose tag starts at 0.0.
 */
using System.Collections.Generic;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    internal class CurveTable
    {
        public struct CurvePoint { public
            double Start, End, Tag; }
        public CurvePoint[] Segments;
        public CurveTable(params double[] values)
        {
            List<CurvePoint> list = new List<CurvePoint>();
            int index = 0;
            // Integer division drops an unpaired last value, so five values (0,1,2,3,4) give
            // segments 0 to 1 and 2 to 3, and 4 is ignored.
            for (int i = 0; i < values.Length / 2; i++) list.Add(new CurvePoint { Start = values[index++],
                End = values[index++], Tag = 0.0 });
            Segments = list.ToArray();
        }
    }
}
