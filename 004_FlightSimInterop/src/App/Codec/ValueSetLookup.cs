namespace App.Codec
{
    /// <summary>A dictionary that can answer whether it holds a value; DictionaryValueCollection asks it first.</summary>
    interface ValueSetLookup<TKey, TValue>
    {
        bool ContainsValue(TValue value);
    }
}
