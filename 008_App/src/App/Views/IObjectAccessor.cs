/*
 * Reads or writes one value on the object passed in with each call.
 */
namespace App.Views
{
    internal interface IObjectAccessor
    {
        void Set(object target, object value);
        object Get(object target);
    }
}
