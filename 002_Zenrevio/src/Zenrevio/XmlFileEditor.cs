/*
 * Returns the length of an FSUIPC int Offset array as nuint.
 */
using System;
using FSUIPC;

namespace ZenreVio
{
    sealed class XmlFileEditor
    {
        internal static nuint DisableDisk(Offset<int>[] parentVersion)
        {
            return (nuint)parentVersion.Length;
        }
    }
}
