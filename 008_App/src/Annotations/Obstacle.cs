/*
 * Exposes the keys and values of an IReadOnlyMap as views built on DictionaryViewBase, with each
 * view answering Contains through the map's own lookups.
 */
namespace Annotations
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Represents a dictionary keys projection (zero copy)
    /// </summary>
    internal class DictionaryKeyView<T0, T1> : DictionaryViewBase<T0, T1, T0>
    {
        internal DictionaryKeyView(IReadOnlyMap<T0, T1> b)
            : base(b, b.Keys)
        {
        }

        /// <summary>
        /// Key membership goes through ContainsKey on the map held by the base class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(T0 b) => Dictionary.ContainsKey(b);
    }

    /// <summary>
    /// Represents a dictionary values projection (zero copy)
    /// </summary>
    internal class DictionaryValueView<T0, T1> : DictionaryViewBase<T0, T1, T1>
    {
        internal DictionaryValueView(IReadOnlyMap<T0, T1> b)
            : base(b, b.Values)
        {
        }

        public override bool Contains(T1 b)
        {
            // IValueLookup is checked first, so a map implementing both interfaces answers through
            // ContainsValue rather than Matches.
            var nonUnique = this.Dictionary as IValueLookup<T0, T1>;
            if (nonUnique != null)
            {
                return nonUnique.ContainsValue(b);
            }

            var unique = this.Dictionary as IFilter<T0, T1>;
            if (unique != null)
            {
                return unique.Matches(b);
            }

            // A map implementing neither interface has no way to answer value membership, so the
            // call throws.
            throw new NotSupportedException();
        }
    }
}
