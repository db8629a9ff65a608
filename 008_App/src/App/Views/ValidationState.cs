/*
 * A default-initialized value reads as Initializing rather than Error or Valid.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum ValidationState {
        
        Initializing = 0,
        
        Error = 1,
        
        Valid = 2,
    }
}
