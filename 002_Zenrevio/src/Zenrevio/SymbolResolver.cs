/*
 * Allocates an AssemblyResolver array of the given length, with every slot at the type's default.
 */
using System;
using System.Windows.Forms;
using FSUIPC;
using CyvoTor;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class SymbolResolver
    {

        internal static AssemblyResolver[] DisableDisk(Int32 parentVersion)
        {
            return new AssemblyResolver[parentVersion];
        }
    }
}
