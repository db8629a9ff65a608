/*
 * Views an object as an FSUIPC Offset<byte>. An Offset of another element type, such as
 * Offset<int>, gives null.
 */
using System;
using System.Net.Http;
using FSUIPC;
using CyvoTor;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class OptionsToken
    {

        internal static Offset<byte> DisableDisk(Object parentVersion)
        {
            return parentVersion as Offset<byte>;
        }
    }
}
