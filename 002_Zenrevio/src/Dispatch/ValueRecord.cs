/*
 * Packed record pairing a RecordKey source with a ValueUnion target.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct ValueRecord
    {
        public RecordKey Source;
        public ValueUnion Target;
    }
}
