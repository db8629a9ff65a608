/*
 * Casts an object to OutlineHelper, throwing InvalidCastException for an object of another type.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace ZenreVio
{
    internal sealed class RegistryScope
    {
        
        internal static OutlineHelper DisableDisk(Object parentVersion)
        {
            return (OutlineHelper)parentVersion;
        }
    }
}
