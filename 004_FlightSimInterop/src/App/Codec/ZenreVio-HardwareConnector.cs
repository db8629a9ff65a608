/*
 * Keeps a growable list of IMessageHandler2 items behind the non-generic ICollection, IList and
 * ICloneable contracts, together with a read-only wrapper and a string-keyed handler registry.
 * Most operations that read or change contents fetch a delegate from Module1.Invoke by a numeric
 * id, cast it to a private delegate type whose first parameter receives the instance, and call it.
 * Count, the flag properties, TrimToSize and most IList object overloads are written inline and
 * route back to the typed members. Calls share the backing array _items, the live count _count and
 * a _version value that each ListEnumerator copies when it is created. ReadOnlyObjectList forwards
 * reads to another ObjectList and throws NotSupportedException from the mutators it overrides.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace App.Codec
{
    internal partial class ObjectList : ICollection, IList, ICloneable
    {
        /// <summary>
        /// Starting array length used only by the parameterless constructor.
        /// </summary>
        private const int DefaultCapacity = 16;

        /// <summary>
        /// Backing store. Its Length is what Capacity reports, kept apart from Count; TrimToSize
        /// asks for the two to match. It stays null for lists built through the InitMode
        /// constructor.
        /// </summary>
        private IMessageHandler2[] _items;

        /// <summary>
        /// Number of items the list holds, returned by Count and used by TrimToSize as the target
        /// capacity.
        /// </summary>
        private int _count;

        /// <summary>
        /// Copied by every ListEnumerator at construction, so an enumerator carries the value the
        /// list had when enumeration began.
        /// </summary>
        private int _version;

        /// <summary>
        /// Builds an ObjectList from the given list through the dispatched delegate; the result
        /// type is ObjectList, so callers cannot tell a wrapper from a plain list by the declared
        /// type.
        /// </summary>
        public static ObjectList Wrap(ObjectList list)
        {
            return ((WrapInvoker)Module1.Invoke.Invoke(696)).Invoke(list);
        }

        /// <summary>
        /// Starts empty with room for DefaultCapacity items, so the first 16 slots exist before any
        /// growth.
        /// </summary>
        public ObjectList()
        {
            _items = new IMessageHandler2[DefaultCapacity];
        }

        /// <summary>
        /// Allocates exactly capacity slots; zero gives an empty array, and a negative value makes
        /// the array allocation throw OverflowException.
        /// </summary>
        public ObjectList(int capacity)
        {
            _items = new IMessageHandler2[capacity];
        }

        /// <summary>
        /// Sizes the array to the source's Count before AddRange copies its items, so a source
        /// holding 5 items gives a capacity of 5. A null source fails on list.Count with
        /// NullReferenceException before anything is copied.
        /// </summary>
        public ObjectList(ObjectList list)
        {
            _items = new IMessageHandler2[list.Count];
            AddRange(list);
        }

        /// <summary>
        /// Same pattern as the list constructor, sized from items.Length; a null array throws on
        /// the Length read.
        /// </summary>
        public ObjectList(IMessageHandler2[] items)
        {
            _items = new IMessageHandler2[items.Length];
            AddRange(items);
        }

        /// <summary>
        /// Sized from collection.Count and then filled through the ICollection overload of
        /// AddRange.
        /// </summary>
        public ObjectList(ICollection collection)
        {
            _items = new IMessageHandler2[collection.Count];
            AddRange(collection);
        }

        /// <summary>
        /// Leaves _items null, so the base Capacity getter would throw NullReferenceException; a
        /// subclass using this constructor must override the members that touch storage, as
        /// ReadOnlyObjectList does for Capacity and Count.
        /// </summary>
        protected internal ObjectList(InitMode mode)
        {
            _items = null;
        }

        /// <summary>
        /// Virtual so a wrapper can report the count of the list it wraps instead of its own unused
        /// _count.
        /// </summary>
        public virtual int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _count;
            }
        }

        /// <summary>
        /// Forwards with a start index of 0; the call is virtual, so a subclass override of the
        /// two-argument form is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CopyTo(IMessageHandler2[] array)
        {
            CopyTo(array, 0);
        }

        /// <summary>
        /// Copies the items into array beginning at start through the dispatched delegate.
        /// </summary>
        public virtual void CopyTo(IMessageHandler2[] array, int start)
        {
            ((CopyToInvoker)Module1.Invoke.Invoke(697)).Invoke(this, array, start);
        }

        /// <summary>
        /// Reports false, so IList and ICollection callers that need coordination are expected to
        /// lock SyncRoot themselves.
        /// </summary>
        public virtual bool IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        public virtual object SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the list itself as the lock object, not the backing array.
                return this;
            }
        }

        /// <summary>
        /// Both accessors dispatch through delegates; IList's object indexer getter also lands
        /// here, so overrides of this indexer affect untyped reads too.
        /// </summary>
        public virtual IMessageHandler2 this[int index]
        {
            get
            {
                return ((GetItemInvoker)Module1.Invoke.Invoke(698)).Invoke(this, index);
            }

            set
            {
                ((SetItemInvoker)Module1.Invoke.Invoke(699)).Invoke(this, index, value);
            }
        }

        /// <summary>
        /// Result is returned unchanged by IList.Add, so it serves as that contract's return value.
        /// </summary>
        public virtual int Add(IMessageHandler2 item)
        {
            return ((AddInvoker)Module1.Invoke.Invoke(700)).Invoke(this, item);
        }

        public virtual void Clear()
        {
            ((ClearInvoker)Module1.Invoke.Invoke(701)).Invoke(this);
        }

        /// <summary>
        /// Returns object to satisfy ICloneable; callers cast the result back.
        /// </summary>
        public virtual object Clone()
        {
            return ((CloneInvoker)Module1.Invoke.Invoke(702)).Invoke(this);
        }

        public virtual bool Contains(IMessageHandler2 item)
        {
            return ((ContainsInvoker)Module1.Invoke.Invoke(703)).Invoke(this, item);
        }

        public virtual int IndexOf(IMessageHandler2 item)
        {
            return ((IndexOfInvoker)Module1.Invoke.Invoke(704)).Invoke(this, item);
        }

        public virtual void Insert(int index, IMessageHandler2 item)
        {
            ((InsertInvoker)Module1.Invoke.Invoke(705)).Invoke(this, index, item);
        }

        public virtual void Remove(IMessageHandler2 item)
        {
            ((RemoveInvoker)Module1.Invoke.Invoke(706)).Invoke(this, item);
        }

        public virtual void RemoveAt(int index)
        {
            ((RemoveAtInvoker)Module1.Invoke.Invoke(707)).Invoke(this, index);
        }

        /// <summary>
        /// False here; the read-only subclass overrides it to true.
        /// </summary>
        public virtual bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// False tells IList callers that Add, Insert and Remove are allowed and the size can
        /// change.
        /// </summary>
        public virtual bool IsFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Each call returns a fresh ListEnumerator with its own position, so several enumerations
        /// can run over one list independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IResettableEnumerator GetListEnumerator()
        {
            return new ListEnumerator(this);
        }

        /// <summary>
        /// Getter reads the array length directly, which differs from Count whenever spare slots
        /// exist; the setter dispatches through a delegate.
        /// </summary>
        public virtual int Capacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _items.Length;
            }

            set
            {
                ((SetCapacityInvoker)Module1.Invoke.Invoke(708)).Invoke(this, value);
            }
        }

        /// <summary>
        /// All three AddRange overloads return an int from their delegate; the constructors call
        /// them on a new, already sized array.
        /// </summary>
        public virtual int AddRange(ObjectList list)
        {
            return ((AddRangeListInvoker)Module1.Invoke.Invoke(709)).Invoke(this, list);
        }

        public virtual int AddRange(IMessageHandler2[] items)
        {
            return ((AddRangeArrayInvoker)Module1.Invoke.Invoke(710)).Invoke(this, items);
        }

        public virtual int AddRange(ICollection collection)
        {
            return ((AddRangeCollectionInvoker)Module1.Invoke.Invoke(711)).Invoke(this, collection);
        }

        /// <summary>
        /// Assigns _count through the virtual Capacity setter, so a list with capacity 16 and 3
        /// items requests capacity 3; on a ReadOnlyObjectList the overridden setter throws
        /// NotSupportedException instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void TrimToSize()
        {
            Capacity = _count;
        }

        /// <summary>
        /// Shorthand that passes force as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureCapacity(int min)
        {
            EnsureCapacity(min, false);
        }

        private void EnsureCapacity(int min, bool force)
        {
            ((ShiftItemsInvoker)Module1.Invoke.Invoke(712)).Invoke(this, min, force);
        }

        private void SetCapacity(int capacity)
        {
            ((GrowToInvoker)Module1.Invoke.Invoke(713)).Invoke(this, capacity);
        }

        /// <summary>
        /// Untyped ICollection copy into any Array, handled by its own delegate.
        /// </summary>
        void ICollection.CopyTo(Array array, int start)
        {
            ((ArrayCopyToInvoker)Module1.Invoke.Invoke(714)).Invoke(this, array, start);
        }

        /// <summary>
        /// Getter goes through the virtual typed indexer; the setter receives the raw object and
        /// passes it to its delegate without casting here.
        /// </summary>
        object IList.this[int i]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this[i];
            }

            set
            {
                ((SetIndexedItemInvoker)Module1.Invoke.Invoke(715)).Invoke(this, i, value);
            }
        }

        /// <summary>
        /// Casts before calling the typed Add: a non-IMessageHandler2 argument throws
        /// InvalidCastException, while null passes the cast. Contains, IndexOf and Remove below
        /// follow the same rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int IList.Add(object x)
        {
            return Add((IMessageHandler2)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IList.Contains(object x)
        {
            return Contains((IMessageHandler2)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int IList.IndexOf(object x)
        {
            return IndexOf((IMessageHandler2)x);
        }

        /// <summary>
        /// Unlike the other IList overloads, passes the raw object to a delegate instead of casting
        /// and calling the typed Insert.
        /// </summary>
        void IList.Insert(int pos, object x)
        {
            ((InsertObjectInvoker)Module1.Invoke.Invoke(716)).Invoke(this, pos, x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Remove(object x)
        {
            Remove((IMessageHandler2)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.RemoveAt(int pos)
        {
            RemoveAt(pos);
        }

        /// <summary>
        /// Casts the resettable enumerator to IEnumerator; ListEnumerator implements both, so the
        /// cast succeeds for enumerators this class creates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)GetListEnumerator();
        }

        private sealed partial class ListEnumerator : IEnumerator, IResettableEnumerator
        {
            /// <summary>
            /// List being enumerated; the reference is fixed for the enumerator's lifetime.
            /// </summary>
            private readonly ObjectList _list;

            /// <summary>
            /// Position, -1 meaning before the first item, as IEnumerator requires before the first
            /// MoveNext.
            /// </summary>
            private int _index;

            /// <summary>
            /// Value of the list's _version taken when the enumerator was built.
            /// </summary>
            private int _version;

            internal ListEnumerator(ObjectList list)
            {
                _list = list;
                _index = -1;
                _version = list._version;
            }

            /// <summary>
            /// Typed current item obtained through a delegate, for callers holding a
            /// ListEnumerator.
            /// </summary>
            public IMessageHandler2 CurrentItem()
            {
                return ((CurrentItemInvoker)Module1.Invoke.Invoke(717)).Invoke(this);
            }

            public bool MoveNext()
            {
                return ((MoveNextInvoker)Module1.Invoke.Invoke(718)).Invoke(this);
            }

            /// <summary>
            /// Only rewinds the position; the captured _version is not refreshed, so it still
            /// reflects the list at creation time.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Reset()
            {
                _index = -1;
            }

            object IEnumerator.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _wMMCuA8uWIgVlyqfbg92X8HQAAE;
                }
            }

            /// <summary>
            /// Delegate shapes used by CurrentItem and MoveNext, with the enumerator as the first
            /// argument.
            /// </summary>
            private delegate IMessageHandler2 CurrentItemInvoker(ListEnumerator p0);

            private delegate bool MoveNextInvoker(ListEnumerator p0);
        }

        private sealed class ReadOnlyObjectList : ObjectList
        {
            /// <summary>
            /// Inner list that every read forwards to; nothing is copied, so changes made directly
            /// to this list show through the wrapper.
            /// </summary>
            private readonly ObjectList _list;

            /// <summary>
            /// Uses the InitMode constructor, leaving its own _items null; all storage lives in
            /// _list.
            /// </summary>
            internal ReadOnlyObjectList(ObjectList list) : base(InitMode.Default)
            {
                _list = list;
            }

            /// <summary>
            /// Forwards straight to the inner list's single-argument CopyTo.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void CopyTo(IMessageHandler2[] array)
            {
                _list.CopyTo(array);
            }

            /// <summary>
            /// Dispatches with the wrapper-typed CopyToInvoker declared at the end of this class.
            /// </summary>
            public override void CopyTo(IMessageHandler2[] array, int start)
            {
                ((CopyToInvoker)Module1.Invoke.Invoke(719)).Invoke(this, array, start);
            }

            /// <summary>
            /// Reports the inner list's count, since the wrapper's own _count is never used.
            /// </summary>
            public override int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _list.Count;
                }
            }

            public override bool IsSynchronized
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _list.IsSynchronized;
                }
            }

            public override object SyncRoot
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _list.SyncRoot;
                }
            }

            /// <summary>
            /// Reads pass through to the inner list; writes always throw.
            /// </summary>
            public override IMessageHandler2 this[int index]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _list[index];
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    throw new NotSupportedException("This is a Read Only Collection and can not be modified");
                }
            }

            /// <summary>
            /// Add, Clear, Insert, Remove and RemoveAt overrides all throw NotSupportedException
            /// without touching the inner list.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int Add(IMessageHandler2 item)
            {
                throw new NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Clear()
            {
                throw new NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool Contains(IMessageHandler2 item)
            {
                return _list.Contains(item);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int IndexOf(IMessageHandler2 item)
            {
                return _list.IndexOf(item);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Insert(int index, IMessageHandler2 item)
            {
                throw new NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Remove(IMessageHandler2 item)
            {
                throw new NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void RemoveAt(int index)
            {
                throw new NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            /// <summary>
            /// True along with IsReadOnly, telling IList callers the size cannot change through
            /// this object.
            /// </summary>
            public override bool IsFixedSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return true;
                }
            }

            public override bool IsReadOnly
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Returns the inner list's enumerator, so enumeration is bound to _list and its
            /// _version, not to the wrapper.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override IResettableEnumerator GetListEnumerator()
            {
                return _list.GetListEnumerator();
            }

            /// <summary>
            /// Getter must be overridden because the base getter would read the wrapper's null
            /// _items.
            /// </summary>
            public override int Capacity
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _list.Capacity;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    throw new NotSupportedException("This is a Read Only Collection and can not be modified");
                }
            }

            /// <summary>
            /// The ObjectList and array overloads of AddRange throw like the other mutators.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int AddRange(ObjectList list)
            {
                throw new NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int AddRange(IMessageHandler2[] items)
            {
                throw new NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            /// <summary>
            /// Hides the outer CopyToInvoker so the delegate's first parameter is typed as the
            /// wrapper.
            /// </summary>
            private new delegate void CopyToInvoker(ReadOnlyObjectList p0, IMessageHandler2[] p1, int p2);
        }

        /// <summary>
        /// Single-value marker whose only use is selecting the constructor that skips array
        /// allocation.
        /// </summary>
        protected internal enum InitMode
        {
            Default = 0
        }

        /// <summary>
        /// Enumeration contract without a Current member; typed access goes through
        /// ListEnumerator.CurrentItem and untyped access through IEnumerator.Current.
        /// </summary>
        public interface IResettableEnumerator
        {
            bool MoveNext();

            void Reset();
        }

        /// <summary>
        /// Each private delegate matches one dispatched member: the first parameter receives the
        /// instance and the rest mirror that member's arguments and return type.
        /// </summary>
        private delegate ObjectList WrapInvoker(ObjectList p0);

        private delegate void CopyToInvoker(ObjectList p0, IMessageHandler2[] p1, int p2);

        private delegate IMessageHandler2 GetItemInvoker(ObjectList p0, int p1);

        private delegate void SetItemInvoker(ObjectList p0, int p1, IMessageHandler2 p2);

        private delegate int AddInvoker(ObjectList p0, IMessageHandler2 p1);

        private delegate void ClearInvoker(ObjectList p0);

        private delegate object CloneInvoker(ObjectList p0);

        private delegate bool ContainsInvoker(ObjectList p0, IMessageHandler2 p1);

        private delegate int IndexOfInvoker(ObjectList p0, IMessageHandler2 p1);

        private delegate void InsertInvoker(ObjectList p0, int p1, IMessageHandler2 p2);

        private delegate void RemoveInvoker(ObjectList p0, IMessageHandler2 p1);

        private delegate void RemoveAtInvoker(ObjectList p0, int p1);

        private delegate void SetCapacityInvoker(ObjectList p0, int p1);

        private delegate int AddRangeListInvoker(ObjectList p0, ObjectList p1);

        private delegate int AddRangeArrayInvoker(ObjectList p0, IMessageHandler2[] p1);

        private delegate int AddRangeCollectionInvoker(ObjectList p0, ICollection p1);

        private delegate void ShiftItemsInvoker(ObjectList p0, int p1, bool p2);

        private delegate void GrowToInvoker(ObjectList p0, int p1);

        private delegate void ArrayCopyToInvoker(ObjectList p0, Array array, int start);

        private delegate void SetIndexedItemInvoker(ObjectList p0, int i, object value);

        private delegate void InsertObjectInvoker(ObjectList p0, int pos, object x);
    }

    /// <summary>
    /// String-keyed collection of IMessageHandler2 instances tied to one ConverterInput; lookup,
    /// listing, Add and Remove are all dispatched through delegates.
    /// </summary>
    internal sealed class HandlerRegistry
    {
        /// <summary>
        /// ConverterInput supplied at construction and kept for the registry's lifetime.
        /// </summary>
        private readonly ConverterInput _input;

        /// <summary>
        /// Created inline, so the table exists before the constructor body runs and is never null.
        /// </summary>
        private readonly Hashtable _handlers = new Hashtable();

        public HandlerRegistry(ConverterInput input)
        {
            _input = input;
        }

        /// <summary>
        /// Read-only indexer; there is no setter, so entries change only through Add and Remove.
        /// </summary>
        public IMessageHandler2 this[string key]
        {
            get
            {
                return ((GetByKeyInvoker)Module1.Invoke.Invoke(720)).Invoke(this, key);
            }
        }

        /// <summary>
        /// Returns the registry's contents as an ObjectList through the dispatched delegate.
        /// </summary>
        public ObjectList Entries
        {
            get
            {
                return ((GetEntriesInvoker)Module1.Invoke.Invoke(721)).Invoke(this);
            }
        }

        public void Add(IMessageHandler2 handler)
        {
            ((AddInvoker)Module1.Invoke.Invoke(722)).Invoke(this, handler);
        }

        public void Remove(IMessageHandler2 handler)
        {
            ((RemoveInvoker)Module1.Invoke.Invoke(723)).Invoke(this, handler);
        }

        /// <summary>
        /// Delegate shapes for the registry members, each taking the registry as its first
        /// argument.
        /// </summary>
        private delegate IMessageHandler2 GetByKeyInvoker(HandlerRegistry p0, string p1);

        private delegate ObjectList GetEntriesInvoker(HandlerRegistry p0);

        private delegate void AddInvoker(HandlerRegistry p0, IMessageHandler2 p1);

        private delegate void RemoveInvoker(HandlerRegistry p0, IMessageHandler2 p1);
    }
}
