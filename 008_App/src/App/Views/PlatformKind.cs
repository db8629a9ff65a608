/*
 * Operating system kinds; Unknown is zero, so an uninitialized field reads as Unknown.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum PlatformKind {
        
        Unknown = 0,
        
        Windows = 1,
        
        Linux = 2,
        
        Darwin = 3,
        
        FreeBSD = 4,
    }
}
