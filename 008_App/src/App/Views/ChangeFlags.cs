/*
 * Combinable bit flags; DEFAULT is zero, so it means that none of CHANGED, TAGGED or BLOCK is set.
 */
namespace App.Views {
    using System;
    using System.Runtime.CompilerServices;
    
    
    [System.FlagsAttribute()]
    internal enum ChangeFlags {
        
        DEFAULT = 0,
        
        CHANGED = 1,
        
        TAGGED = 2,
        
        BLOCK = 4,
    }
}
