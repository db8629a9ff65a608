/*
 * Wraps a dictionary source in two read-only-style views, one over its keys and one over its
 * values, each handing the source and the matching sequence to a shared base class. Membership
 * tests go straight to the source: keys by key lookup, values through whichever value-search
 * capability the source offers.
 */
using System;
[assembly: System.Reflection.AssemblyProductAttribute("BrasaTor")]
[assembly: System.Reflection.AssemblyFileVersionAttribute("1.0.0.0")]
[assembly: System.Reflection.AssemblyInformationalVersionAttribute("1.0.0.0")]
[assembly: System.Runtime.Versioning.TargetFrameworkAttribute(".NETFramework,Version=v4.7.2", FrameworkDisplayName = ".NET Framework 4.7.2")]
[assembly: System.Reflection.AssemblyTitleAttribute("BrasaTor")]
[assembly: System.Reflection.AssemblyConfigurationAttribute("Release")]
[assembly: System.Reflection.AssemblyTrademarkAttribute("")]
[assembly: System.Reflection.AssemblyVersionAttribute("1.0.0.0")]
namespace Diagnostics.Native
{
    internal class DictionaryKeyCollection<TKey, TValue> : DictionaryViewBase<TKey, TValue, TKey>
    {
        internal DictionaryKeyCollection(DictionarySource<TKey, TValue> dictionary)
          : base(dictionary, dictionary.Keys)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(TKey key)
        {
            return Source.ContainsKey(key);
        }
    }

    internal class DictionaryValueCollection<TKey, TValue> : DictionaryViewBase<TKey, TValue, TValue>
    {
        internal DictionaryValueCollection(DictionarySource<TKey, TValue> dictionary)
          : base(dictionary, dictionary.Values)
        {
        }

        public override bool Contains(TValue value)
        {
            // Casting through object lets the generic source be tested against these types; an
            // indexed value lookup is preferred over a scanner when both apply.
            IValueIndex<TKey, TValue> index = (object)Source as IValueIndex<TKey, TValue>;
            if (index != null)
                return index.ContainsValue(value);
            ValueScanner<TKey, TValue> scanner = (object)Source as ValueScanner<TKey, TValue>;
            if (scanner != null)
                return scanner.ContainsValue(value);
            // A source offering neither capability cannot answer value membership, so the call
            // throws rather than returning false.
            throw new NotSupportedException();
        }
    }
}
