/*
 * Allocates an FSUIPC Offset<String> array of the given length, with slots starting null.
 */
using System;
using FSUIPC;

namespace ZenreVio
{
    internal sealed class ToolbarHelper
    {
        
        internal static Offset<String>[] DisableDisk(Int32 parentVersion)
        {
            return new Offset<String>[parentVersion];
        }
    }
}
