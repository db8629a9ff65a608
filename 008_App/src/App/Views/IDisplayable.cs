/*
 * Exposes read-only display text; implementers supply only a getter.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal interface IDisplayable {
        
        string DisplayText {
            get;
        }
    }
}
