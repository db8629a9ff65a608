using System.Drawing;
using System.Drawing.Printing;

namespace ZenreVio
{
    /// <summary>
    /// The printable area of a page being printed: the page's margin bounds.
    /// </summary>
    internal sealed class RegistryTable
    {
        internal readonly Rectangle keywordsMap;

        internal RegistryTable(PrintPageEventArgs page)
        {
            keywordsMap = page.MarginBounds;
        }
    }
}
