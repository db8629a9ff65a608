/*
 * Update rates numbered 0 to 4: NEVER, ONCE, two frame-based rates, then SECOND.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum UpdateFrequency {
        
        NEVER = 0,
        
        ONCE = 1,
        
        VISUAL_FRAME = 2,
        
        SIM_FRAME = 3,
        
        SECOND = 4,
    }
}
