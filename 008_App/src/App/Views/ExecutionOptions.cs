/*
 * Combinable flags; None is zero, and setting both options gives the value 3.
 */
namespace App.Views {
    using System;
    using System.Runtime.CompilerServices;
    
    
    [System.FlagsAttribute()]
    internal enum ExecutionOptions {
        
        None = 0,
        
        UseSchedulingContext = 1,
        
        FlowExecutionContext = 2,
    }
}
