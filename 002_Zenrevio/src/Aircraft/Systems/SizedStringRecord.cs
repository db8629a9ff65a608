/*
 * Packed record made of a header followed by an inline string marshaled with SizeConst = 1.
 */
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct SizedStringRecord
    {
        public HeaderPrefix Header;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
        [FixedString]
        public string Name;
    }
}
