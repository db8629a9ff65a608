/*
 * String form of a typed parameter, laid out in field order with byte packing for marshaling.
 */
using System;
using System.Runtime.InteropServices;
namespace App.Sequences
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AtcStringParameter
    {
        public AtcParamType Type;
        /// <summary>
        /// Text is marshaled as an inline character buffer of SizeConst characters rather than as a
        /// pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
        [MarshalBinding]
        public string Text;
    }
}
