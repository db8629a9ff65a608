/*
 * A growable list of IResettable items kept in an array, where _count marks how many leading slots
 * are in use and the rest of the array is spare room. Adding goes through EnsureCapacity, which
 * doubles the array through the Capacity setter, and removals shift later items left. Duplicate
 * wraps a list in a ReadOnlyItemList that forwards reads to the wrapped list and throws
 * NotSupportedException on its mutating members. Enumeration uses a cursor that walks indexes 0 to
 * Count-1 through the indexer.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

internal class ItemList : IEnumerable, IList, ICollection, ICloneable
{
	private const int DefaultCapacity = 16;

	private IResettable[] _items;

	private int _count;

	private int _version = 0;

	/// <summary>
	/// Returns null for null input, returns an existing read-only wrapper unchanged so wrappers
	/// never nest, and otherwise returns a live view: later changes to v show through the wrapper.
	/// </summary>
	public static ItemList Duplicate(ItemList v)
	{
		bool flag = v == null;
		bool flag2 = flag;
		if (flag2)
		{
			return null;
		}

		bool flag3 = v is ReadOnlyItemList;
		bool flag4 = flag3;
		if (flag4)
		{
			return v;
		}

		return new ReadOnlyItemList(v);
	}

	public ItemList()
	{
		_items = new IResettable[DefaultCapacity];
	}

	public ItemList(int v)
	{
		_items = new IResettable[v];
	}

	/// <summary>
	/// The array is sized exactly to the source count, so copying an empty list gives a zero-length
	/// array that the first Add grows to 16.
	/// </summary>
	public ItemList(ItemList v)
	{
		_items = new IResettable[v.Count];
		AddRange(v);
	}

	public ItemList(IResettable[] v)
	{
		_items = new IResettable[v.Length];
		AddRange(v);
	}

	public ItemList(ICollection v)
	{
		_items = new IResettable[v.Count];
		AddRange(v);
	}

	/// <summary>
	/// Leaves the backing array null; only the read-only wrapper uses this, and it forwards reads
	/// to the list it wraps instead of its own storage.
	/// </summary>
	protected internal ItemList(ListKind v)
	{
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
	public virtual void CopyTo(IResettable[] v)
	{
		CopyTo(v, 0);
	}

	public virtual void CopyTo(IResettable[] v, int w)
	{
		bool flag = v == null;
		bool flag2 = flag;
		if (flag2)
		{
			throw new ArgumentNullException("array");
		}

		bool flag3 = w < 0 || w > v.Length;
		bool flag4 = flag3;
		if (flag4)
		{
			throw new ArgumentOutOfRangeException("arrayIndex");
		}

		// Copies only the used slots, so the spare capacity past _count never reaches the
		// destination.
		Array.Copy(_items, 0, v, w, _count);
	}

	public virtual bool IsReadOnly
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

	public virtual IResettable this[int v]
	{
		get
		{
			bool flag = v < 0 || v >= Count;
			bool flag2 = flag;
			if (flag2)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			return _items[v];
		}
		set
		{
			bool flag = v < 0 || v >= Count;
			bool flag2 = flag;
			if (flag2)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			_items[v] = (IResettable)value;
		}
	}

	/// <summary>
	/// Returns the index the item landed at, which is the old count.
	/// </summary>
	public virtual int Add(IResettable v)
	{
		int index = _count;
		EnsureCapacity(_count + 1);
		_items[index] = v;
		_count = index + 1;
		return index;
	}

	public virtual void Clear()
	{
		bool flag = _count > 0;
		bool flag2 = flag;
		if (flag2)
		{
			// Clears only the used range, which releases the references; the array keeps its
			// length.
			Array.Clear(_items, 0, _count);
			_count = 0;
		}
	}

	public virtual object Clone()
	{
		// The array allocated here is replaced by a copy of the whole backing array, spare slots
		// included, so the clone starts with the same capacity.
		ItemList clone = new ItemList(_count);
		clone._items = (IResettable[])_items.Clone();
		clone._count = _count;
		clone._version = _version + 1;
		return clone;
	}

	public virtual bool Contains(IResettable v)
	{
		bool num = IndexOf(v) >= 0;
		bool flag = num;
		return flag;
	}

	public virtual int IndexOf(IResettable v)
	{
		// Searching only up to _count keeps the null spare slots from matching a null argument.
		return Array.IndexOf(_items, v, 0, _count);
	}

	public virtual void Insert(int v, IResettable w)
	{
		bool flag = v < 0 || v > _count;
		bool flag2 = flag;
		if (flag2)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		EnsureCapacity(_count + 1);
		// Shifts the tail one slot right to open position v; when v equals _count the length is
		// zero and the call appends.
		Array.Copy(_items, v, _items, v + 1, _count - v);
		_items[v] = w;
		_count++;
	}

	public virtual void Remove(IResettable v)
	{
		int num = IndexOf(v);
		bool flag = num >= 0;
		bool flag2 = flag;
		if (flag2)
		{
			RemoveAtInternal(num);
		}
	}

	public virtual void RemoveAt(int v)
	{
		bool flag = v < 0 || v >= _count;
		bool flag2 = flag;
		if (flag2)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		RemoveAtInternal(v);
	}

	public virtual bool IsFixedSize
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return false;
		}
	}

	public virtual bool IsSynchronized
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual IItemCursor GetEnumerator()
	{
		return new Enumerator2(this);
	}

	public virtual int Capacity
	{
		// This is the backing array's length, which can be larger than Count.
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _items.Length;
		}
		set
		{
			bool flag = value < 0;
			bool flag2 = flag;
			if (flag2)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			bool flag3 = value < Count;
			bool flag4 = flag3;
			if (flag4)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			bool num = value != _items.Length;
			bool flag5 = num;
			if (flag5)
			{
				// A request for zero capacity allocates 16 slots, so calling TrimToSize on an
				// empty list gives a capacity of 16 rather than 0.
				bool flag6 = value > 0;
				bool flag7 = flag6;
				if (flag7)
				{
					IResettable[] array = new IResettable[value];
					bool flag8 = _count > 0;
					bool flag9 = flag8;
					if (flag9)
					{
						Array.Copy(_items, 0, array, 0, _count);
					}
					_items = array;
				}
				else
				{
					_items = new IResettable[16];
				}
			}
		}
	}

	/// <summary>
	/// Returns the index of the first added item, or 0 when v is null. Example: with 3 items,
	/// adding 2 returns 3 and leaves Count at 5.
	/// </summary>
	public virtual int AddRange(ItemList v)
	{
		bool flag = v == null;
		bool flag2 = flag;
		if (flag2)
		{
			return 0;
		}

		int start = _count;
		int v2 = v.Count;
		EnsureCapacity(_count + v2);
		for (int i = 0; i < v2; i++)
		{
			_items[_count + i] = v[i];
		}
		_count += v2;
		return start;
	}

	public virtual int AddRange(IResettable[] v)
	{
		bool flag = v == null;
		bool flag2 = flag;
		if (flag2)
		{
			return 0;
		}

		int start = _count;
		int num = v.Length;
		EnsureCapacity(_count + num);
		for (int i = 0; i < num; i++)
		{
			_items[_count + i] = v[i];
		}
		_count += num;
		return start;
	}

	public virtual int AddRange(ICollection v)
	{
		bool flag = v == null;
		bool flag2 = flag;
		if (flag2)
		{
			return 0;
		}

		int start = _count;
		int count = v.Count;
		EnsureCapacity(_count + count);
		// _count is advanced per item, so if a cast to IResettable throws, the items already
		// copied stay in the list.
		foreach (object item in v)
		{
			_items[_count++] = (IResettable)item;
		}
		return start;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void TrimToSize()
	{
		// Shrinks the array to the used length through the Capacity setter, which copies the used
		// items into a new array.
		Capacity = _count;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void EnsureCapacity(int v)
	{
		EnsureCapacity(v, false);
	}

	/// <summary>
	/// Grows only when v exceeds the current length. Example: length 16 and v 17 give 32, while
	/// length 0 gives 16; if doubling is still below v, v itself is used.
	/// </summary>
	private void EnsureCapacity(int v, bool w)
	{
		int num = _items.Length;
		bool flag = v > num;
		bool flag2 = flag;
		if (flag2)
		{
			int num2 = ((num == 0) ? 16 : (num * 2));
			// The unsigned comparison also catches a doubled length that overflowed to a negative
			// int, so both cases are clamped to the same limit.
			bool flag3 = (uint)num2 > 2147483591u;
			bool flag4 = flag3;
			if (flag4)
			{
				num2 = 2147483591;
			}
			// When w is true, the new size is never below the current count; the one-argument
			// overload always passes false.
			bool flag5 = w && num2 < _count;
			bool flag6 = flag5;
			if (flag6)
			{
				num2 = _count;
			}
			bool flag7 = num2 < v;
			bool flag8 = flag7;
			if (flag8)
			{
				num2 = v;
			}
			Capacity = num2;
		}
	}

	/// <summary>
	/// Example: with 5 items, removing index 1 copies items 2 to 4 down to 1 to 3, drops the count
	/// to 4, and nulls slot 4 so the array keeps no stale reference.
	/// </summary>
	private void RemoveAtInternal(int v)
	{
		bool flag = v < 0 || v >= _count;
		bool flag2 = flag;
		if (flag2)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		int num = _count - v - 1;
		bool flag3 = num > 0;
		bool flag4 = flag3;
		if (flag4)
		{
			Array.Copy(_items, v + 1, _items, v, num);
		}
		_count--;
		_items[_count] = null;
	}

	/// <summary>
	/// Unlike the typed CopyTo, this does no null or range check of its own and relies on
	/// Array.Copy to reject bad arguments.
	/// </summary>
	void ICollection.CopyTo(Array array, int start)
	{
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
			// The cast throws InvalidCastException for a non-null value that is not an
			// IResettable.
			this[i] = (IResettable)value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	int IList.Add(object x)
	{
		return Add((IResettable)x);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	bool IList.Contains(object x)
	{
		return Contains((IResettable)x);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	int IList.IndexOf(object x)
	{
		return IndexOf((IResettable)x);
	}

	void IList.Insert(int pos, object x)
	{
		Insert(pos, (IResettable)x);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void IList.Remove(object x)
	{
		Remove((IResettable)x);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void IList.RemoveAt(int pos)
	{
		RemoveAt(pos);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator IEnumerable.GetEnumerator()
	{
		return (IEnumerator)GetEnumerator();
	}

	/// <summary>
	/// Cursor over an ItemList that starts before the first item and moves through the list's
	/// indexer, so items added or removed during a walk change what it visits.
	/// </summary>
	private sealed class Enumerator2 : IEnumerator, IItemCursor
	{
		private readonly ItemList _list;

		private int _index;

		private int _version;

		internal Enumerator2(ItemList v)
		{
			_list = v;
			_index = -1;
			_version = v._version;
		}

		public IResettable CurrentItem
		{
			get
			{
				// Reading before the first MoveNext or after MoveNext has returned false throws
				// ArgumentOutOfRangeException from the indexer.
				return _list[_index];
			}
		}

		public bool MoveNext()
		{
			// Count is read on every step, so the bound follows the list's current size.
			bool flag = _index + 1 < _list.Count;
			if (flag)
			{
				_index++;
				return true;
			}

			return false;
		}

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
				return CurrentItem;
			}
		}
	}

	/// <summary>
	/// Read-only view over another ItemList; its own backing array stays null, and every member it
	/// overrides either forwards to _list or throws.
	/// </summary>
	private sealed class ReadOnlyItemList : ItemList
	{
		private readonly ItemList _list;

		internal ReadOnlyItemList(ItemList v)
			: base(ListKind.Default)
		{
			_list = v;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void CopyTo(IResettable[] v)
		{
			_list.CopyTo(v);
		}

		public override void CopyTo(IResettable[] v, int w)
		{
			_list.CopyTo(v, w);
		}

		public override int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _list.Count;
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

		public override object SyncRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _list.SyncRoot;
			}
		}

		public override IResettable this[int v]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _list[v];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				throw new NotSupportedException("This is a Read Only Collection and can not be modified");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int Add(IResettable v)
		{
			throw new NotSupportedException("This is a Read Only Collection and can not be modified");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Clear()
		{
			throw new NotSupportedException("This is a Read Only Collection and can not be modified");
		}

		public override object Clone()
		{
			// Clones the wrapped list and wraps the copy, so the result is read-only and no longer
			// follows changes to the original.
			return new ReadOnlyItemList((ItemList)_list.Clone());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Contains(IResettable v)
		{
			return _list.Contains(v);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int IndexOf(IResettable v)
		{
			return _list.IndexOf(v);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Insert(int v, IResettable w)
		{
			throw new NotSupportedException("This is a Read Only Collection and can not be modified");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Remove(IResettable v)
		{
			throw new NotSupportedException("This is a Read Only Collection and can not be modified");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RemoveAt(int v)
		{
			throw new NotSupportedException("This is a Read Only Collection and can not be modified");
		}

		public override bool IsFixedSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		public override bool IsSynchronized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns true, while the wrapped list reports false for the same property.
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IItemCursor GetEnumerator()
		{
			// Returns the wrapped list's cursor, which walks the wrapped list directly.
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
		public override int AddRange(ItemList v)
		{
			throw new NotSupportedException("This is a Read Only Collection and can not be modified");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int AddRange(IResettable[] v)
		{
			throw new NotSupportedException("This is a Read Only Collection and can not be modified");
		}
	}

	/// <summary>
	/// Forward-only cursor contract; the current item is read through the implementing class, as in
	/// Enumerator2.CurrentItem.
	/// </summary>
	public interface IItemCursor
	{
		bool MoveNext();

		void Reset();
	}

	/// <summary>
	/// Its only use is to select the protected constructor that leaves the backing array
	/// unallocated.
	/// </summary>
	protected internal enum ListKind
	{
		Default = 0
	}
}
