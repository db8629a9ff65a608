/*
 * Clears the caller's nullable UInt32, passed by ref, so it ends up null rather than 0.
 */
using System;
using Newtonsoft.Json.Linq;
using GalveVio;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using System.ServiceModel;

namespace ZenreVio
{
    internal sealed class PathSerializer
    {

        internal static void DisableDisk(ref UInt32? parentVersion)
        {
            parentVersion = default(UInt32?);
        }
    }
}
