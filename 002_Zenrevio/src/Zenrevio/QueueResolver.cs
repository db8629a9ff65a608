/*
 * Allocates an XElement array of the given length, with every slot null until assigned.
 */
using System;
using System.Xml.Linq;
using System.Windows.Forms;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class QueueResolver
    {
        
        internal static XElement[] DisableDisk(Int32 parentVersion)
        {
            return new XElement[parentVersion];
        }
    }
}
