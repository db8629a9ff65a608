/*
 * Casts an object to an FSUIPC Offset<Double>. An Offset<Single> does not match and throws
 * InvalidCastException.
 */
using System;
using System.ServiceModel;
using BeldaLor;
using FSUIPC;

namespace ZenreVio
{
    internal sealed class ToolboxEventArgs
    {
        
        internal static Offset<Double> DisableDisk(Object parentVersion)
        {
            return (Offset<Double>)parentVersion;
        }
    }
}
