/*
 * CPU targets; AnyCpu is zero, so an unset value names no specific architecture.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum TargetArchitecture {
        
        AnyCpu = 0,
        
        X86 = 1,
        
        X64 = 2,
        
        Arm = 3,
        
        Arm64 = 4,
    }
}
