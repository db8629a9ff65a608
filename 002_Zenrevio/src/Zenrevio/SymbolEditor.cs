/*
 * Casts an object to the WCF RemoteEndpointMessageProperty. A mismatched object throws
 * InvalidCastException, while null stays null.
 */
using System;
using System.ServiceModel.Channels;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class SymbolEditor
    {
        
        internal static RemoteEndpointMessageProperty DisableDisk(Object parentVersion)
        {
            return (RemoteEndpointMessageProperty)parentVersion;
        }
    }
}
