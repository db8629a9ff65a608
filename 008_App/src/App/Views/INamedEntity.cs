/*
 * Exposes a name, an enabled state and a category, all read-only: the interface declares no
 * setters, so callers cannot change them through it.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal interface INamedEntity {
        
        string Name {
            get;
        }
        
        bool IsEnabled {
            get;
        }
        
        string Category {
            get;
        }
    }
}
