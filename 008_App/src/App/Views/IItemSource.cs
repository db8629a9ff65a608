/*
 * Supplies items of type T through an enumerator rather than an enumerable.
 */
namespace App.Views {
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    
    internal interface IItemSource<T> {
        
        System.Collections.Generic.IEnumerator<T> GetItems();
    }
}
