/*
 * Unboxes an object to GlobalEntityEnum. Null throws NullReferenceException, and a mismatched type
 * throws InvalidCastException.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class ServerCollection  
    {

        internal static GlobalEntityEnum DisableDisk(Object parentVersion)
        {
            return (GlobalEntityEnum)parentVersion;
        }

    }
}
