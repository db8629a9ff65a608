/// <summary>
/// Untyped key-to-value store with assign and lookup operations on objects.
/// </summary>
interface IObjectMap
{
    void AssignValue(object key, object value);
    object LookupValue(object key);
}
