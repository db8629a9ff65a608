/*
 * Keeps Item values in a growable array where only the first _count slots hold live items. Each
 * Add, Insert, RemoveAt, Clear and AddRange bumps _version, so the nested enumerator can tell when
 * the list changes while it walks. Adds and inserts grow the array through EnsureCapacity, which
 * at least doubles the length plus one, while the Capacity setter and TrimToSize resize to an
 * exact length. The nongeneric IList and ICollection members cast object arguments to Item and
 * forward to the typed members. Wrap and Empty return a ReadOnlyItemList view that forwards reads
 * to the wrapped list, so later changes to that list show through, and whose overridden mutators
 * throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

internal class ItemList2 : ICloneable, IList
{
    private const int DefaultCapacity = 16;
    /// <summary>
    /// Backing array whose length is the capacity; slots from _count upward are unused, and
    /// RemoveAt resets the slot it frees to default.
    /// </summary>
    private Item[] _items;

    private int _count;
    /// <summary>
    /// Compared by ItemEnumerator against the value it captured at creation; the indexer setter and
    /// the Capacity setter leave it unchanged.
    /// </summary>
    private int _version;

    /// <summary>
    /// The inner zero-capacity list is held only by the read-only wrapper, so Empty reports a Count
    /// of 0.
    /// </summary>
    public static readonly ItemList2 Empty = Wrap(new ItemList2(0));

    public static ItemList2 Wrap(ItemList2 list)
    {
        // The view shares the given list rather than copying it.
        return new ReadOnlyItemList(list);
    }

    public ItemList2()
    {
        _items = new Item[DefaultCapacity];
    }

    public ItemList2(int capacity)
    {
        _items = new Item[capacity];
    }

    /// <summary>
    /// Sizing the array to exactly the source count means the following AddRange finds enough free
    /// slots and never grows.
    /// </summary>
    public ItemList2(ItemList2 list)
    {
        _items = new Item[list.Count];
        AddRange(list);
    }

    public ItemList2(Item[] items)
    {
        _items = new Item[items.Length];
        AddRange(items);
    }

    public ItemList2(ICollection collection)
    {
        _items = new Item[collection.Count];
        AddRange(collection);
    }

    // This is here to satisfy the ReadOnlyItemList class below
    protected internal ItemList2(CreationMode mode)
    {
        // The base storage stays null; the read-only subclass answers through its wrapped list
        // instead.
        _items = null;
    }

    public virtual int Count
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _count;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CopyTo(Item[] array)
    {
        CopyTo(array, 0);
    }

    public virtual void CopyTo(Item[] array, int start)
    {
        Array.Copy(_items, 0, array, start, _count);
    }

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
            return _items;
        }
    }

    public virtual Item this[int index]
    {
        get
        {
            return _items[index];
        }
        set
        {
            // Writes are allowed only below _count, and because _version is not bumped, a running
            // enumerator keeps going after a write.
            ValidateIndex(index);
            _items[index] = value;
        }
    }

    public virtual int Add(Item item)
    {
        // Growth happens only when every slot is full; from length 16, EnsureCapacity(1) gives
        // max(33, 17) = 33.
        if (_count == _items.Length)
            EnsureCapacity(1);
        _items[_count] = item;
        ++_version;
        // Returns the index the item was stored at, then advances the count.
        return _count++;
    }

    public virtual void Clear()
    {
        ++_version;
        // Replacing the array rather than clearing it resets the capacity to 16, whatever it was
        // before.
        _items = new Item[DefaultCapacity];
        _count = 0;
    }

    public virtual object Clone()
    {
        ItemList2 clone = new ItemList2(Count);
        CopyTo(clone._items, 0);
        // The clone's array length equals Count, so this sets its count to the number of items
        // copied.
        clone._count = clone._items.Length;
        return clone;
    }

    public virtual bool Contains(Item item)
    {
        for (int i = 0; i < _count; ++i)
        {
            // object.Equals also treats two null entries as equal.
            if (object.Equals(_items[i], item))
                return true;
        }
        return false;
    }

    public virtual int IndexOf(Item item)
    {
        for (int i = 0; i < _count; ++i)
        {
            if (object.Equals(_items[i], item))
                return i;
        }
        return -1;
    }

    public virtual void Insert(int index, Item item)
    {
        // index may equal _count, in which case the item is appended.
        if (index < 0 || index > _count)
            throw new ArgumentOutOfRangeException();
        if (_count == _items.Length)
            EnsureCapacity(1);
        if (index < _count)
            Array.Copy(_items, index, _items, index + 1, _count - index);
        _items[index] = item;
        ++_count;
        ++_version;
    }

    public virtual void Remove(Item item)
    {
        int i = IndexOf(item);
        if (i >= 0)
            RemoveAt(i);
    }

    public virtual void RemoveAt(int index)
    {
        ValidateIndex(index);
        // Decrementing first makes _count index the last used slot; with count 5 and index 1,
        // count becomes 4, slots 2 to 4 move to 1 to 3, and slot 4 is cleared.
        --_count;
        if (index < _count)
            Array.Copy(_items, index + 1, _items, index, _count - index);
        // Clearing the freed slot drops its reference so the array does not keep the item alive.
        _items[_count] = default(Item);
        ++_version;
    }

    public virtual bool IsReadOnly
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return false;
        }
    }

    public virtual bool IsFixedSize
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual IItemEnumerator GetEnumerator()
    {
        return new ItemEnumerator(this);
    }

    public virtual int Capacity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _items.Length;
        }
        set
        {
            // Shrinking below _count drops the trailing items and lowers _count; with count 10 and
            // value 4, only items 0 to 3 remain.
            if (value < 0)
                throw new ArgumentOutOfRangeException();
            else if (value < _items.Length)
            {
                Item[] resized = new Item[value];
                Array.Copy(_items, 0, resized, 0, Math.Min(_count, value));
                _items = resized;
                if (_count > value)
                    _count = value;
            }
            else if (value > _items.Length)
                EnsureCapacity(value - _items.Length, true);
        }
    }

    public virtual int AddRange(ItemList2 list)
    {
        // Growth is requested only for the shortfall. For example, length 16, count 10 and 8 new
        // items give free = 6, so EnsureCapacity(2) is called, which grows the array to max(33,
        // 18) = 33.
        int free = _items.Length - _count;
        if (free < list.Count)
            EnsureCapacity(list.Count - free);
        list.CopyTo(_items, _count);
        _count += list.Count;
        ++_version;
        return _count;
    }

    public virtual int AddRange(Item[] items)
    {
        int free = _items.Length - _count;
        if (free < items.Length)
            EnsureCapacity(items.Length - free);
        Array.Copy(items, 0, _items, _count, items.Length);
        _count += items.Length;
        ++_version;
        return _count;
    }

    public virtual int AddRange(ICollection collection)
    {
        int free = _items.Length - _count;
        if (free < collection.Count)
            EnsureCapacity(collection.Count - free);
        // collection.CopyTo writes straight into _items starting at _count once space has been
        // ensured.
        collection.CopyTo(_items, _count);
        _count += collection.Count;
        ++_version;
        return _count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void TrimToSize()
    {
        // Goes through the Capacity setter, so when the count already equals the length nothing
        // changes, and a smaller count shrinks the array to that exact size.
        Capacity = _count;
    }

    public virtual Item[] ToArray()
    {
        Item[] result = new Item[_count];
        Array.Copy(_items, 0, result, 0, _count);
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EnsureCapacity(int extra)
    {
        EnsureCapacity(extra, false);
    }

    private void EnsureCapacity(int extra, bool exact)
    {
        // Default growth takes the larger of 2n+1 and n+extra, so length 16 with extra 40 gives
        // max(33, 56) = 56; exact mode adds only extra.
        int size = exact ? _items.Length + extra : Math.Max(_items.Length * 2 + 1, _items.Length + extra);
        // In exact mode an extra of zero leaves the array untouched.
        if (size > _items.Length)
        {
            Item[] grown = new Item[size];
            // Only the live prefix is copied into the new array.
            Array.Copy(_items, 0, grown, 0, _count);
            _items = grown;
        }
    }

    private void ValidateIndex(int index)
    {
        if (index < 0 || index >= _count)
            throw new ArgumentOutOfRangeException();
    }

    void ICollection.CopyTo(Array array, int start)
    {
        // Copies the live items into an array of any element type; Array.Copy throws when the
        // element types do not fit.
        Array.Copy(_items, 0, array, start, _count);
    }

    object IList.this[int i]
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this[i];
        }
        set
        {
            // A value that cannot be cast to Item makes the cast throw before the typed setter
            // runs.
            this[i] = (Item)value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    int IList.Add(object x)
    {
        return Add((Item)x);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    bool IList.Contains(object x)
    {
        return Contains((Item)x);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    int IList.IndexOf(object x)
    {
        return IndexOf((Item)x);
    }

    void IList.Insert(int pos, object x)
    {
        Insert(pos, (Item)x);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void IList.Remove(object x)
    {
        Remove((Item)x);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void IList.RemoveAt(int pos)
    {
        RemoveAt(pos);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator IEnumerable.GetEnumerator()
    {
        // The cast succeeds because ItemEnumerator implements both IEnumerator and
        // IItemEnumerator.
        return (IEnumerator)GetEnumerator();
    }

    private sealed class ItemEnumerator : IEnumerator, IItemEnumerator
    {
        private readonly ItemList2 _list;
        private int _index;
        private int _version;
        internal ItemEnumerator(ItemList2 list)
        {
            _list = list;
            // An index of -1 means the enumerator sits before the first item, so Current throws
            // until MoveNext has run.
            _index = -1;
            _version = list._version;
        }

        public Item Current
        {
            get
            {
                if (_index < 0)
                    throw new InvalidOperationException();
                else
                {
                    if (_list._version != _version)
                        throw new InvalidOperationException();
                    else
                        if (_index >= _list.Count)
                        throw new InvalidOperationException();
                }
                return _list[_index];
            }
        }

        public bool MoveNext()
        {
            if (_list._version != _version)
                throw new InvalidOperationException();
            else
            {
                // Advances first, then compares against the live Count; for a list of 3, calls
                // return true, true, true and then false.
                if (++_index >= _list.Count)
                {
                    return false;
                }
                else
                    return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            // The captured version is kept, so after a change to the list MoveNext still throws
            // even after a reset.
            _index = -1;
        }

        object IEnumerator.Current
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Current;
            }
        }
    }

    private sealed class ReadOnlyItemList : ItemList2, IEnumerable, ICollection
    {
        private readonly ItemList2 _list;
        /// <summary>
        /// Passes CreationMode so the base leaves its own array null; the overridden reads go to
        /// _list instead.
        /// </summary>
        internal ReadOnlyItemList(ItemList2 list) : base(CreationMode.Default)
        {
            _list = list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CopyTo(Item[] array)
        {
            _list.CopyTo(array);
        }

        public override void CopyTo(Item[] array, int start)
        {
            _list.CopyTo(array, start);
        }

        void ICollection.CopyTo(Array array, int start)
        {
            ((ICollection)_list).CopyTo(array, start);
        }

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

        public override Item this[int index]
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int Add(Item item)
        {
            throw new NotSupportedException("This is a Read Only Collection and can not be modified");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Clear()
        {
            throw new NotSupportedException("This is a Read Only Collection and can not be modified");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(Item item)
        {
            return _list.Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int IndexOf(Item item)
        {
            return _list.IndexOf(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Insert(int index, Item item)
        {
            throw new NotSupportedException("This is a Read Only Collection and can not be modified");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Remove(Item item)
        {
            throw new NotSupportedException("This is a Read Only Collection and can not be modified");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RemoveAt(int index)
        {
            throw new NotSupportedException("This is a Read Only Collection and can not be modified");
        }

        public override bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override bool IsFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IItemEnumerator GetEnumerator()
        {
            // Hands out the wrapped list's enumerator, which checks that list's version.
            return _list.GetEnumerator();
        }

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int AddRange(ItemList2 list)
        {
            throw new NotSupportedException("This is a Read Only Collection and can not be modified");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int AddRange(Item[] items)
        {
            throw new NotSupportedException("This is a Read Only Collection and can not be modified");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Item[] ToArray()
        {
            return _list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TrimToSize()
        {
            throw new NotSupportedException("This is a Read Only Collection and can not be modified");
        }
    }

    /// <summary>
    /// The enumerator contract returned by GetEnumerator has no Current member; ItemEnumerator
    /// supplies Current through its own public property and through IEnumerator.
    /// </summary>
    public interface IItemEnumerator
    {
        bool MoveNext();
        void Reset();
    }

    protected internal enum CreationMode
    {
        /// <summary>
        /// Its only use in this class is to select the protected constructor.
        /// </summary>
        Default = 0,
    }
}
