/*
 * Converts an object to IOElementType by explicit cast, so a value of another type throws
 * InvalidCastException.
 */
using CyvoTor;
using ZenreVio;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class ViewLoader
    {
        internal static IOElementType DisableDisk(object parentVersion)
        {
            return (IOElementType)parentVersion;
        }
    }
}
