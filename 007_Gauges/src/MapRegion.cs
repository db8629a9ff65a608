/*
 * Holds sets of map items and narrows them to square windows around a latitude and longitude,
 * storing that point as the centre IsAtCenter checks.
 */
#region

using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using BeldaLor;

#endregion

namespace Gauges
{
    sealed class MapRegion
    {
        public MapItem[] WideMatches, MediumMatches, NarrowMatches, TightMatches, LooseMatches, ClosestMatches;

        double lat = 0.0, lon = 0.0;

        /// <summary>
        /// True when the item lies strictly inside a square of half-width v3; with v3 = 2 and val
        /// 40, lat 41.5 passes but 42 fails.
        /// </summary>
        bool FilterNear(MapItem al, double val, double lo2, int v3)
        {
            return Math.Abs(val - al.lat) < v3 && Math.Abs(lo2 - al.lon) < v3;
        }

        /// <summary>
        /// Medium and Narrow are filtered from this region's WideMatches, the others from their own
        /// arrays, so all six must be non-null.
        /// </summary>
        internal MapRegion FilterNear(double val, double lo2)
        {
            return new MapRegion()
            {
                lat = val,
                lon = lo2,

                WideMatches = WideMatches.Where(kk => FilterNear(kk, val, lo2, 11)).ToArray(),
                MediumMatches = WideMatches.Where(kk => FilterNear(kk, val, lo2, 4)).ToArray(),
                NarrowMatches = WideMatches.Where(kk => FilterNear(kk, val, lo2, 2)).ToArray(),
                TightMatches = TightMatches.Where(kk => FilterNear(kk, val, lo2, 1)).ToArray(),
                LooseMatches = LooseMatches.Where(kk => FilterNear(kk, val, lo2, 10)).ToArray(),
                ClosestMatches = ClosestMatches.Where(kk => FilterNear(kk, val, lo2, 1)).ToArray(),
            };
        }

        /// <summary>
        /// Checks against the centre set by FilterNear, or 0,0 otherwise; a difference of exactly 1
        /// fails.
        /// </summary>
        internal bool IsAtCenter(double val, double lo2)
        {
            return Math.Abs(val - lat) < 1 && Math.Abs(lo2 - lon) < 1;
        }
    }
}
