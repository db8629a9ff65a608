using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;

namespace Dispatch
{
    internal class ItemCollection : IEnumerable, IList<_Auldth9U84hCLPoNUilEPA7HcmF>
    {
        private List<_Auldth9U84hCLPoNUilEPA7HcmF> items;
        /// <summary>
        /// The items are copied into a new list, so later changes to the source sequence are not
        /// seen here; a null sequence makes the List constructor throw ArgumentNullException.
        /// </summary>
        public ItemCollection(IEnumerable<_Auldth9U84hCLPoNUilEPA7HcmF> p)
        {
            items = new List<_Auldth9U84hCLPoNUilEPA7HcmF>(p);
        }

        /// <summary>
        /// Chaining to this() creates the empty list before Populate runs, so the loader never sees
        /// a null list.
        /// </summary>
        public ItemCollection(NameValueCollection p) : this()
        {
            Populate(p);
        }

        public ItemCollection(IDictionary<string, string> p) : this()
        {
            Populate(p);
        }

        public ItemCollection()
        {
            // Starts with capacity 0; the list allocates on its first add.
            items = new List<_Auldth9U84hCLPoNUilEPA7HcmF>(0);
        }

        public ItemCollection(int p)
        {
            // p is the starting capacity, not a count of items; a negative value throws
            // ArgumentOutOfRangeException.
            items = new List<_Auldth9U84hCLPoNUilEPA7HcmF>(p);
        }

        public virtual _Auldth9U84hCLPoNUilEPA7HcmF this[string p]
        {
            get
            {
                try {
                    // The delegate is fetched by number and cast to ItemGetter; if the delegate
                    // stored under that number has another signature, the cast throws
                    // InvalidCastException before any lookup happens. The same holds for every
                    // member below that casts a looked-up delegate.
                    return ((ItemCollection.ItemGetter)(object)Module1.Invoke.Invoke(4573)).Invoke(this, p);
                } catch {
                    throw;
                }
            }
        }

        public virtual IEnumerable<string> Keys
        {
            get
            {
                try {
                    return ((ItemCollection.KeysGetter)(object)Module1.Invoke.Invoke(4574)).Invoke(this);
                } catch {
                    throw;
                }
            }
        }

        public virtual IEnumerable<string> AllKeys
        {
            get
            {
                try {
                    return ((ItemCollection.AllKeysGetter)(object)Module1.Invoke.Invoke(4575)).Invoke(this);
                } catch {
                    throw;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IEnumerator<_Auldth9U84hCLPoNUilEPA7HcmF> GetEnumerator()
        {
            // Adding or removing items while this enumerator is in use makes its next MoveNext
            // throw InvalidOperationException.
            return (IEnumerator<_Auldth9U84hCLPoNUilEPA7HcmF>)items.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path forwards to the generic one, so both walk the same list.
            return GetEnumerator();
        }

        public virtual void Add(_Auldth9U84hCLPoNUilEPA7HcmF parameter)
        {
            try {
                ((ItemCollection.Adder)(object)Module1.Invoke.Invoke(4576)).Invoke(this, parameter);
            } catch {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Clear()
        {
            items.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Contains(_Auldth9U84hCLPoNUilEPA7HcmF parameter)
        {
            // The match uses the item type's default equality, not the key, so an item with an
            // equal key but a different instance or value may not be found.
            return items.Contains(parameter);
        }

        public virtual void CopyTo(_Auldth9U84hCLPoNUilEPA7HcmF[] parametersArray, int arrayIndex)
        {
            try {
                ((ItemCollection.CopyToAction)(object)Module1.Invoke.Invoke(4577)).Invoke(this, parametersArray, arrayIndex);
            } catch {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Remove(_Auldth9U84hCLPoNUilEPA7HcmF parameter)
        {
            // Removes only the first equal item and returns false when there is none.
            return items.Remove(parameter);
        }

        public virtual int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return items.Count;
            }
        }

        public virtual bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Always writable; callers may add, remove and replace items.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int IndexOf(_Auldth9U84hCLPoNUilEPA7HcmF parameter)
        {
            // Returns -1 when the item is absent.
            return items.IndexOf(parameter);
        }

        public virtual void Insert(int index, _Auldth9U84hCLPoNUilEPA7HcmF parameter)
        {
            try {
                ((ItemCollection.Inserter)(object)Module1.Invoke.Invoke(4578)).Invoke(this, index, parameter);
            } catch {
                throw;
            }
        }

        public virtual void RemoveAt(int index)
        {
            try {
                ((ItemCollection.RemoveAtAction)(object)Module1.Invoke.Invoke(4579)).Invoke(this, index);
            } catch {
                throw;
            }
        }

        public virtual _Auldth9U84hCLPoNUilEPA7HcmF this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An index below 0 or at or past Count throws ArgumentOutOfRangeException.
                return items[index];
            }
            // Unlike the getter, which reads the list directly, the setter runs through a
            // looked-up delegate.
            set
            {
                try {
                    ((ItemCollection.IndexSetter)(object)Module1.Invoke.Invoke(4580)).Invoke(this, index, value);
                } catch {
                    throw;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Merge(NameValueCollection p)
        {
            // Merging and constructing from a name/value set share one loader, so both fill the
            // collection the same way.
            Populate(p);
        }

        private void Populate(NameValueCollection p)
        {
            try {
                ((ItemCollection.NameValueLoader)(object)Module1.Invoke.Invoke(4581)).Invoke(this, p);
            } catch {
                throw;
            }
        }

        public void Populate(IDictionary<string, string> p)
        {
            try {
                ((ItemCollection.DictionaryLoader)(object)Module1.Invoke.Invoke(4582)).Invoke(this, p);
            } catch {
                throw;
            }
        }

        private void Populate(IEnumerable<_Auldth9U84hCLPoNUilEPA7HcmF> p)
        {
            try {
                ((ItemCollection.EnumerableLoader)(object)Module1.Invoke.Invoke(4583)).Invoke(this, p);
            } catch {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Merge(ItemCollection p)
        {
            // An ItemCollection is passed here as IEnumerable of items, so this resolves to the
            // Populate overload that takes a sequence, not to the dictionary or name/value
            // loaders.
            Populate(p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Merge(IEnumerable<_Auldth9U84hCLPoNUilEPA7HcmF> p)
        {
            Populate(p);
        }

        public virtual void Sort(Comparison<_Auldth9U84hCLPoNUilEPA7HcmF> p)
        {
            try {
                ((ItemCollection.Sorter)(object)Module1.Invoke.Invoke(4584)).Invoke(this, p);
            } catch {
                throw;
            }
        }

        public virtual bool ContainsAll(IEnumerable<_Auldth9U84hCLPoNUilEPA7HcmF> p)
        {
            try {
                return ((ItemCollection.ContainsAllFunc)(object)Module1.Invoke.Invoke(4585)).Invoke(this, p);
            } catch {
                throw;
            }
        }

        public virtual void Set(string p, string q)
        {
            try {
                ((ItemCollection.Setter)(object)Module1.Invoke.Invoke(4586)).Invoke(this, p, q);
            } catch {
                throw;
            }
        }

        private bool Evaluate(bool p, _Auldth9U84hCLPoNUilEPA7HcmF q)
        {
            try {
                return ((ItemCollection.Evaluator)(object)Module1.Invoke.Invoke(4587)).Invoke(this, p, q);
            } catch {
                throw;
            }
        }
        /// <summary>
        /// The key must be assigned before Matches is used as a predicate.
        /// </summary>
        private sealed class PredicateClosure
        {
            public string key;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PredicateClosure()
            {
            }

            internal bool Matches(_Auldth9U84hCLPoNUilEPA7HcmF p)
            {
                try {
                    return ((ItemCollection.PredicateClosure.Matcher)(object)Module1.Invoke.Invoke(4588)).Invoke(this, p);
                } catch {
                    throw;
                }
            }
            private delegate bool Matcher(ItemCollection.PredicateClosure p0, _Auldth9U84hCLPoNUilEPA7HcmF p1);
        }

        [Serializable]
        private sealed class SelectorCache
        {
            /// <summary>
            /// One shared instance; the static selector fields stay null until something assigns
            /// them.
            /// </summary>
            public static readonly SelectorCache Instance = new SelectorCache();
            public static Func<_Auldth9U84hCLPoNUilEPA7HcmF, string> KeySelector;
            public static Func<_Auldth9U84hCLPoNUilEPA7HcmF, string> ValueSelector;
            public static Func<_Auldth9U84hCLPoNUilEPA7HcmF, _Auldth9U84hCLPoNUilEPA7HcmF> Identity;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SelectorCache()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string GetKey(_Auldth9U84hCLPoNUilEPA7HcmF p)
            {
                // A null item throws NullReferenceException here; the field is returned as is,
                // without any copy or trimming.
                return p._vPDv1hk5G1Ig0LGpAswiHRsSAtC;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string GetValue(_Auldth9U84hCLPoNUilEPA7HcmF p)
            {
                return p._awCBHxsf3WbaNSbwotljoOdhINAA;
            }

            internal _Auldth9U84hCLPoNUilEPA7HcmF Resolve(_Auldth9U84hCLPoNUilEPA7HcmF p)
            {
                try {
                    return ((ItemCollection.SelectorCache.Resolver)(object)Module1.Invoke.Invoke(4589)).Invoke(this, p);
                } catch {
                    throw;
                }
            }
            private delegate _Auldth9U84hCLPoNUilEPA7HcmF Resolver(ItemCollection.SelectorCache p0, _Auldth9U84hCLPoNUilEPA7HcmF p1);
        }

        private sealed class NameValueLookup
        {
            /// <summary>
            /// The source must be assigned before Find is called.
            /// </summary>
            public NameValueCollection source;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public NameValueLookup()
            {
            }

            internal _Auldth9U84hCLPoNUilEPA7HcmF Find(string p)
            {
                try {
                    return ((ItemCollection.NameValueLookup.Finder)(object)Module1.Invoke.Invoke(4590)).Invoke(this, p);
                } catch {
                    throw;
                }
            }
            private delegate _Auldth9U84hCLPoNUilEPA7HcmF Finder(ItemCollection.NameValueLookup p0, string p1);
        }

        private sealed class DictionaryLookup
        {
            /// <summary>
            /// The source must be assigned before Find is called.
            /// </summary>
            public IDictionary<string, string> source;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DictionaryLookup()
            {
            }

            internal _Auldth9U84hCLPoNUilEPA7HcmF Find(string p)
            {
                try {
                    return ((ItemCollection.DictionaryLookup.DictionaryFinder)(object)Module1.Invoke.Invoke(4591)).Invoke(this, p);
                } catch {
                    throw;
                }
            }
            private delegate _Auldth9U84hCLPoNUilEPA7HcmF DictionaryFinder(ItemCollection.DictionaryLookup p0, string p1);
        }

        /// <summary>
        /// Each delegate type must match, parameter for parameter, the delegate returned for its
        /// number, or the casts above fail at run time.
        /// </summary>
        private delegate _Auldth9U84hCLPoNUilEPA7HcmF ItemGetter(ItemCollection p0, string p1);
        private delegate IEnumerable<string> KeysGetter(ItemCollection p0);
        private delegate IEnumerable<string> AllKeysGetter(ItemCollection p0);
        private delegate void Adder(ItemCollection p0, _Auldth9U84hCLPoNUilEPA7HcmF parameter);
        private delegate void CopyToAction(ItemCollection p0, _Auldth9U84hCLPoNUilEPA7HcmF[] parametersArray, int arrayIndex);
        private delegate void Inserter(ItemCollection p0, int index, _Auldth9U84hCLPoNUilEPA7HcmF parameter);
        private delegate void RemoveAtAction(ItemCollection p0, int index);
        private delegate void IndexSetter(ItemCollection p0, int index, _Auldth9U84hCLPoNUilEPA7HcmF value);
        private delegate void NameValueLoader(ItemCollection p0, NameValueCollection p1);
        private delegate void DictionaryLoader(ItemCollection p0, IDictionary<string, string> p1);
        private delegate void EnumerableLoader(ItemCollection p0, IEnumerable<_Auldth9U84hCLPoNUilEPA7HcmF> p1);
        private delegate void Sorter(ItemCollection p0, Comparison<_Auldth9U84hCLPoNUilEPA7HcmF> p1);
        private delegate bool ContainsAllFunc(ItemCollection p0, IEnumerable<_Auldth9U84hCLPoNUilEPA7HcmF> p1);
        private delegate void Setter(ItemCollection p0, string p1, string p2);
        private delegate bool Evaluator(ItemCollection p0, bool p1, _Auldth9U84hCLPoNUilEPA7HcmF p2);
    }

    /// <summary>
    /// Every constructor forwards to the base, so all loading happens in the base constructors;
    /// only Set behaves differently.
    /// </summary>
    internal class NamedItemCollection : ItemCollection
    {
        public NamedItemCollection(IEnumerable<_Auldth9U84hCLPoNUilEPA7HcmF> p) : base(p)
        {
        }

        public NamedItemCollection(NameValueCollection p) : base(p)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NamedItemCollection() : base()
        {
        }

        public NamedItemCollection(int p) : base(p)
        {
        }

        public NamedItemCollection(IDictionary<string, string> p) : base(p)
        {
        }

        /// <summary>
        /// This replaces the base Set entirely; the base version is never called from here.
        /// </summary>
        public override void Set(string p, string q)
        {
            try {
                ((NamedItemCollection.NamedSetter)(object)Module1.Invoke.Invoke(4592)).Invoke(this, p, q);
            } catch {
                throw;
            }
        }
        private delegate void NamedSetter(NamedItemCollection p0, string p1, string p2);
    }
}
