/*
 * Casts an object to a Json.NET JObject. A JArray or JValue throws InvalidCastException, while
 * null comes back as null.
 */
using System;
using Newtonsoft.Json.Linq;
using GalveVio;
using ValvaFen;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class OutlineResolver
    {

        internal static JObject DisableDisk(Object parentVersion)
        {
            return (JObject)parentVersion;
        }
    }
}
