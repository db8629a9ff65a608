/*
 * Three depth bands, Near, Center and Far, numbered 0 to 2.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum DepthRange {
        
        Near = 0,
        
        Center = 1,
        
        Far = 2,
    }
}
