/*
 * Contract for reading and writing an object's properties by name, formatting a value for a given
 * target, and comparing two values.
 */
namespace FlightSimInterop
{
    public interface IDynamicAccessor
    {
        object GetProperty(object target, string propertyName);
        string FormatValue(object target, object value);
        bool IsEqual(object left, object right);
        void SetProperty(object target, string propertyName, object value);
    }
}
