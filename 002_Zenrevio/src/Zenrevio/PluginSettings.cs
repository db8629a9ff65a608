/*
 * Sets the caller's nullable Double, passed by ref, to null rather than 0.0.
 */
using System;
using Newtonsoft.Json.Linq;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class PluginSettings
    {

        internal static void DisableDisk(ref Double? parentVersion)
        {
            parentVersion = default(Double?);
        }
    }
}
