/*
 * Two unsigned 32-bit values packed into eight bytes, with Low first and High second.
 */
namespace App.Views {
    using System.Numerics;
    using System.Runtime.InteropServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
    internal struct LowHighPair {
        
        public uint Low;
        
        public uint High;
    }
}
