/// <summary>
/// Plain pair of a string key and an untyped object value.
/// </summary>
internal class KeyedValue
{
    public string Key;

    public object Value;
}
