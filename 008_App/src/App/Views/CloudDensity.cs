/*
 * Six density levels numbered 0 to 5 in rising order, from VERY_SPARSE up to EXTREMELY_DENSE.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum CloudDensity {
        
        VERY_SPARSE = 0,
        
        SPARSE = 1,
        
        NORMAL = 2,
        
        DENSE = 3,
        
        VERY_DENSE = 4,
        
        EXTREMELY_DENSE = 5,
    }
}
