/*
 * A 256-byte block whose only named field is a long at offset 128.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Explicit, Size = 256)]
    internal struct PaddedBlock
    {
        [FieldOffset(128)]
        internal long Payload;
    }
}
