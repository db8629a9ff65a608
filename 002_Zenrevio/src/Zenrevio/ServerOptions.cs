/*
 * Casts an object to an FSUIPC Offset<Byte>. Other element types throw InvalidCastException.
 */
using System;
using System.Windows.Forms;
using FSUIPC;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class ServerOptions
    {

        internal static Offset<Byte> DisableDisk(Object parentVersion)
        {
            return (Offset<Byte>)parentVersion;
        }
    }
}
