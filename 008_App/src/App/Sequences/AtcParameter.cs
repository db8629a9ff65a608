/*
 * Pairs a parameter type tag with a value union, packed with no padding for interop layout.
 */
using System;
using System.Runtime.InteropServices;
namespace App.Sequences
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AtcParameter
    {
        public AtcParamType Type;
        public ValueUnion Value;
    }
}
