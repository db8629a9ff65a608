/*
 * Unboxes an object to a nullable GlobalEntityEnum. Null gives a value without HasValue, and a
 * mismatched boxed type throws InvalidCastException.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class OutlineScope
    {

        internal static GlobalEntityEnum? DisableDisk(Object parentVersion)
        {
            return (GlobalEntityEnum?)parentVersion;
        }
    }
}
