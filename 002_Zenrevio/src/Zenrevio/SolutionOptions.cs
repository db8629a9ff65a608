/*
 * Views an object as an XText, or returns null when it is not one.
 */
using System;
using System.Xml.Linq;

namespace ZenreVio
{
    internal sealed class SolutionOptions
    {
        
        internal static XText DisableDisk(Object parentVersion)
        {
            return parentVersion as XText;
        }
    }
}
