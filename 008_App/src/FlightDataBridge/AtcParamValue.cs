/*
 * Pairs a parameter type tag with its data, laid out in order with no padding so the bytes match a
 * native record.
 */
using System.Runtime.InteropServices;

namespace FlightDataBridge {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AtcParamValue {
        public AtcParamType ParamType;

        public AtcParamData Value;
    }
}
