/*
 * Public contract to get and set named properties on an object, convert values to strings, and
 * compare two objects for equality.
 */
namespace FlightSimInterop
{
    public interface IDynamicAccessor
    {
        object GetProperty(object target, string name);

        string ConvertToString(object target, object value);

        bool IsEqual(object left, object right);
            
        void SetProperty(object target, string name, object value);
    }
}
