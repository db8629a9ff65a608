namespace ImTools
{
    /// <summary>Delegate to calculate new value based on old existing value (if any) in map, and the provided value.
    /// Returns new value to add or update, or old value to keep map unchanged.</summary>
    /// <typeparam name="V">Value type</typeparam>
    /// <param name="oldValue">(optional) Old value if any, otherwise default.</param>
    /// <param name="newValue">(optional) The provided value to update with.</param>
    /// <returns>New value.</returns>
    public delegate V Update<V>(V oldValue, V newValue);

    /// <summary>Delegate to calculate new value based on old existing value (if any) in map, the provided key and the provided value.
    /// Returns new value to add or update, or old value to keep map unchanged.</summary>
    /// <typeparam name="K">Key type.</typeparam>
    /// <typeparam name="V">Value type.</typeparam>
    /// <param name="key">The key to added or updated value for.</param>
    /// <param name="oldValue">(optional) Old value if any, otherwise default.</param>
    /// <param name="newValue">(optional) The provided value to update with.</param>
    /// <returns>New value.</returns>
    public delegate V Update<K, V>(K key, V oldValue, V newValue);
}
