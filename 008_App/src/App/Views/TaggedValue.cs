/*
 * Packs a ResultCode together with a string marshalled inline in a fixed one-character buffer, so
 * the struct keeps a fixed size whatever string is assigned.
 */
namespace App.Views {
    using System.Numerics;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
    internal struct TaggedValue {
        
        public ResultCode Result;
                
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=1)]
        [FieldOptionAttribute()]
        public string Marker;
    }
}
