/*
 * Packed record of an int number followed directly by its payload.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NumberedPayload
    {
        public int Number;

        public _0pUAc31fBu6a2BRJWXXikHHxpGM Payload;
    }
}
