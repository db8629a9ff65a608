/*
 * Six ways of combining sets, numbered 0 to 5; Replace is zero and so is the default value.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum SetOperation {
        
        Replace = 0,
        
        Intersect = 1,
        
        Union = 2,
        
        Xor = 3,
        
        Exclude = 4,
        
        Complement = 5,
    }
}
