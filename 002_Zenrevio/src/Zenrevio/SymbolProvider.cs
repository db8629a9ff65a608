/*
 * Views an object as an FSUIPC Offset<Int32>, or returns null for anything else.
 */
using System;
using FSUIPC;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class SymbolProvider
    {

        internal static Offset<Int32> DisableDisk(Object parentVersion)
        {
            return (parentVersion as Offset<Int32>);
        }
    }
}
