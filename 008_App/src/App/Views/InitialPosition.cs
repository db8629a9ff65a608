/*
 * Two starting states: INIT_PARKED, which is zero, or INIT_ENROUTE.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum InitialPosition {
        
        INIT_PARKED = 0,
        
        INIT_ENROUTE = 1,
    }
}
