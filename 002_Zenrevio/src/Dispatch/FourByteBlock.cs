/*
 * Four byte fields in order with no padding, exactly four bytes in size.
 */
using System.Runtime.InteropServices;

namespace Dispatch;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct FourByteBlock
{
    public byte First;

    public byte Second;

    public byte Third;

    public byte Fourth;
}
