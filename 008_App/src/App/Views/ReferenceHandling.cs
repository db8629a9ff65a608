/*
 * Flags where IgnoreAndPopulate (3) equals Ignore | Populate (1 | 2), and Include (0) means
 * neither is set.
 */
namespace App.Views {
    using System;
    using System.Runtime.CompilerServices;
    
    
    [System.FlagsAttribute()]
    internal enum ReferenceHandling {
        
        Include = 0,
        
        Ignore = 1,
        
        Populate = 2,
        
        IgnoreAndPopulate = 3,
    }
}
