/*
 * Pairs a parameter type with its value, packed with no padding between them.
 */
using System.Runtime.InteropServices;

namespace Annotations
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AtcParam
    {
        public AtcParamType ParamType;
        public AtcParamValue Value;
    }
}
