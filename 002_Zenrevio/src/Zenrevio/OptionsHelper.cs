/*
 * Casts an object to MethodBase. Null passes through as null, and an object of any other type
 * throws InvalidCastException.
 */
using System.Reflection;
using CyvoTor;
using BeldaLor;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class OptionsHelper
    {

        internal static MethodBase DisableDisk(object parentVersion)
        {
            return (MethodBase)parentVersion;
        }
    }
}
