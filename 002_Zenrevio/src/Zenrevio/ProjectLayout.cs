using System;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Static holder for a single array factory.
    /// </summary>
    internal sealed class ProjectLayout
    {

        /// <summary>
        /// Allocates an array of null PitotTube slots; a negative count throws OverflowException.
        /// </summary>
        internal static PitotTube[] DisableDisk(Int32 parentVersion)
        {
            return new PitotTube[parentVersion];
        }
    }
}
