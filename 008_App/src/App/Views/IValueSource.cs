/*
 * TItem is covariant; TValue must be a struct implementing IStructConstraint<TItem>.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal interface IValueSource<out TItem, TValue> where TValue : struct, IStructConstraint<TItem> {
        
        TValue GetValue();
    }
}
