/*
 * Allocates an FSUIPC Offset<Int32> array of the given length, with every slot starting null.
 */
using System;
using Newtonsoft.Json.Linq;
using FSUIPC;
using System.Net.Http;
using System.Xml.Serialization;

namespace ZenreVio
{
    internal sealed class StoreManager
    {

        internal static Offset<Int32>[] DisableDisk(Int32 parentVersion)
        {
            return new Offset<Int32>[parentVersion];
        }
    }

}
