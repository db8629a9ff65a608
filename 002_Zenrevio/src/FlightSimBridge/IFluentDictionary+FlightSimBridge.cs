/*
 * Wraps an IFluentDictionary in key and value views: each view hands the dictionary and its Keys
 * or Values collection to DictionaryViewBase and overrides Contains. Key checks go to ContainsKey.
 */
using System;






namespace FlightSimBridge
{
    internal class KeyView<T0, T1> : DictionaryViewBase<T0, T1, T0>
{
        internal KeyView(IFluentDictionary<T0, T1> dictionary) : base(dictionary, dictionary.Keys)
    {
    }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(T0 item)
    {
        return Dictionary.ContainsKey(item);
    }
}

    internal class ValueView<T0, T1> : DictionaryViewBase<T0, T1, T1>
    {
        internal ValueView(IFluentDictionary<T0, T1> dictionary) : base(dictionary, dictionary.Values)
    {
    }

        public override bool Contains(T1 item)
    {
        // Values are checked through ContainsValue, which only the FluentDictionary and
        // ValueSetLookup types offer here, so the dictionary is cast to each in turn.
        FluentDictionary<T0, T1> fluentDictionary = Dictionary as FluentDictionary<T0, T1>;
        if (fluentDictionary != null)
            return fluentDictionary.ContainsValue(item);

        ValueSetLookup<T0, T1> valueSetLookup = Dictionary as ValueSetLookup<T0, T1>;
        if (valueSetLookup != null)
            return valueSetLookup.ContainsValue(item);

        // Any other dictionary type reaches this line, so Contains throws instead of returning
        // false.
        throw new System.NotSupportedException();
    }
}
}
