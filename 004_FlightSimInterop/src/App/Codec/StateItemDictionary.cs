/*
 * A serializable, writable, non-fixed-size dictionary over a backing collection inherited from
 * ItemCollectionBase. The string key indexer getter, Remove, Contains, Clear, Keys, Values,
 * enumeration and synchronization members all forward straight to that field. The string-keyed
 * setter, IDictionary.Add, the object-keyed indexer and CopyTo instead fetch a delegate from
 * Module1.Invoke.Invoke by an integer id, cast it to a matching private delegate type and call it
 * with this as the first argument.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Codec
{
	[Serializable]
	internal sealed class StateItemDictionary : ItemCollectionBase, IEnumerable, ICollection, ISerializable, IDictionary
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StateItemDictionary()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StateItemDictionary(ItemCollectionBase f) : base(f)
		{
		}

		/// <summary>
		/// Deserialization constructor paired with ISerializable; it can stay private because the
		/// serializer reaches it through reflection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private StateItemDictionary(SerializationInfo f, StreamingContext g) : base(f, g)
		{
		}

		public override object this[string f]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CBvuAl6pCBOGT3l22WJJIt9MEYe[f];
			}
			set
			{
				// The delegate is looked up again on every set, and the bare rethrow passes any
				// failure to the caller with its original stack trace.
				try
				{
					((SetNamedItemDelegate)Module1.Invoke.Invoke(973))(this, f, value);
				}
				catch
				{
					throw;
				}
			}
		}

		private delegate void SetNamedItemDelegate(StateItemDictionary p0, string p1, object p2);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(string f)
		{
			// Removal goes straight to the backing field, not through a looked-up delegate like
			// the setter.
			_CBvuAl6pCBOGT3l22WJJIt9MEYe.Remove(f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return _CBvuAl6pCBOGT3l22WJJIt9MEYe.GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IDictionary.Remove(object key)
		{
			_CBvuAl6pCBOGT3l22WJJIt9MEYe.Remove(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IDictionary.Contains(object key)
		{
			return _CBvuAl6pCBOGT3l22WJJIt9MEYe.Contains(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Clear()
		{
			_CBvuAl6pCBOGT3l22WJJIt9MEYe.Clear();
		}

		private delegate void AddItemDelegate(StateItemDictionary p0, object key, object value);

		void IDictionary.Add(object key, object value)
		{
			try
			{
				((AddItemDelegate)Module1.Invoke.Invoke(974))(this, key, value);
			}
			catch
			{
				throw;
			}
		}

		bool IDictionary.IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		private delegate object GetItemDelegate(StateItemDictionary p0, object key);

		/// <summary>
		/// Both accessors go through looked-up delegates, unlike the string getter, which reads the
		/// backing field directly.
		/// </summary>
		object IDictionary.this[object key]
		{
			get
			{
				try
				{
					return ((GetItemDelegate)Module1.Invoke.Invoke(975))(this, key);
				}
				catch
				{
					throw;
				}
			}
			set
			{
				try
				{
					((SetItemDelegate)Module1.Invoke.Invoke(976))(this, key, value);
				}
				catch
				{
					throw;
				}
			}
		}

		private delegate void SetItemDelegate(StateItemDictionary p0, object key, object value);

		ICollection IDictionary.Values
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CBvuAl6pCBOGT3l22WJJIt9MEYe.Values;
			}
		}

		ICollection IDictionary.Keys
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CBvuAl6pCBOGT3l22WJJIt9MEYe.Keys;
			}
		}

		bool IDictionary.IsFixedSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		private delegate void CopyToDelegate(StateItemDictionary p0, Array array, int index);

		/// <summary>
		/// The copy is delegated like the writes, so its bounds and type checks depend on the
		/// looked-up delegate.
		/// </summary>
		void ICollection.CopyTo(Array array, int index)
		{
			try
			{
				((CopyToDelegate)Module1.Invoke.Invoke(977))(this, array, index);
			}
			catch
			{
				throw;
			}
		}

		bool ICollection.IsSynchronized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Thread-safety flag and lock object come from the backing field, so callers that
				// lock SyncRoot lock the same object the field reports.
				return _CBvuAl6pCBOGT3l22WJJIt9MEYe.IsSynchronized;
			}
		}

		object ICollection.SyncRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CBvuAl6pCBOGT3l22WJJIt9MEYe.SyncRoot;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The cast selects the plain IEnumerable enumerator rather than the
			// IDictionaryEnumerator returned by the explicit dictionary method.
			return ((IEnumerable)_CBvuAl6pCBOGT3l22WJJIt9MEYe).GetEnumerator();
		}
	}
}
