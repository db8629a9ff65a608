/*
 * Declares getting and setting properties by name on any object, plus formatting a value and
 * checking two values for equality.
 */
namespace DictionaryViews
{
    internal interface IObjectAccessor
    {
        object GetProperty(object target, string propertyName);
        string FormatValue(object target, object value);
        bool IsEqualValue(object left, object right);
        void SetProperty(object target, string propertyName, object value);
    }
}
