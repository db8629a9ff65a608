using System;
using System.Collections.Generic;

class KeyCollection<TKey, TValue> : DictionaryItemCollection<TKey, TValue, TKey>
{
    internal KeyCollection(LookupDictionary<TKey, TValue> dictionary)
        : base(dictionary, dictionary.Keys) { }

    /// <summary>
    /// Membership is answered by the dictionary's own key lookup instead of scanning the key
    /// sequence handed to the base constructor.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool Contains(TKey item)
    {
        return Dictionary.ContainsKey(item);
    }
}

class ValueCollection<TKey, TValue> : DictionaryItemCollection<TKey, TValue, TValue>
{
    internal ValueCollection(LookupDictionary<TKey, TValue> dictionary)
        : base(dictionary, dictionary.Values) { }

    /// <summary>
    /// Value membership is delegated to the dictionary, first through the IValueLookup interface
    /// and then through the ValueLookup type.
    /// </summary>
    public override bool Contains(TValue item)
    {
        IValueLookup<TKey, TValue> lookup = Dictionary as IValueLookup<TKey, TValue>;
        if (lookup != null)
        {
            return lookup.ContainsValue(item);
        }

        ValueLookup<TKey, TValue> lookup2 = Dictionary as ValueLookup<TKey, TValue>;
        if (lookup2 != null)
        {
            return lookup2.ContainsValue(item);
        }

        // A dictionary supporting neither makes Contains throw rather than fall back to scanning
        // the values.
        throw new NotSupportedException();
    }
}
