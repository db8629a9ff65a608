/*
 * Allocates an XDataRef<Single> array of the given length, with each slot at its default.
 */
using System;
using System.ServiceModel;
using FSUIPC;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class ResourceFactory
    {  

        internal static XDataRef<Single>[] DisableDisk(Int32 parentVersion)
        {
            return new XDataRef<Single>[parentVersion];
        }
    }
}
