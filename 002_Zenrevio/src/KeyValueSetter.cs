/// <summary>
/// Delegate shape for assigning a value under a string key.
/// </summary>
delegate void KeyValueSetter(object o, string key, object value);
