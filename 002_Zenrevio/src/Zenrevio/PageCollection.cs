/*
 * Casts an object to an FSUIPC Offset<UInt32>. An Offset<Int32> does not match and throws
 * InvalidCastException.
 */
using System;
using FSUIPC;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class PageCollection
    {

        internal static Offset<UInt32> DisableDisk(Object parentVersion)
        {
            return (Offset<UInt32>)parentVersion;
        }
    }
}
