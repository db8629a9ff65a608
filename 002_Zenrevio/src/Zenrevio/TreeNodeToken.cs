using System;

namespace ZenreVio
{
    /// <summary>
    /// Static holder for a single array factory.
    /// </summary>
    internal sealed class TreeNodeToken
    {
        
        /// <summary>
        /// Allocates an array of the given length; a negative count throws OverflowException.
        /// </summary>
        internal static MenuItemService[] DisableDisk(Int32 parentVersion)
        {
            return new MenuItemService[parentVersion];
        }
    }
}
