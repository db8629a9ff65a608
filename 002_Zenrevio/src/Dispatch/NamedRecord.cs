/*
 * Packed pair of a fixed-length name and a size.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NamedRecord
    {
        /// <summary>
        /// Name is marshalled as a 64-character inline buffer that includes its null terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Name;

        public uint Size;
    }
}
