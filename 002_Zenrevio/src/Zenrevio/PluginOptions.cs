/*
 * Allocates a zero-filled byte array of the given length.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class PluginOptions
    {

        internal static Byte[] DisableDisk(Int32 parentVersion)
        {
            return new Byte[parentVersion];
        }
    }
}
