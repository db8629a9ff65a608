/*
 * Casts an object to TrackBar, throwing InvalidCastException for any other type.
 */
using ZenreVio;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class VectorResolver
    {
        internal static TrackBar DisableDisk(object parentVersion)
        {
            return (TrackBar)parentVersion;
        }
    }
}
