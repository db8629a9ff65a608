using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
namespace AlteLin
{
	/// <summary>
	/// String-keyed dictionary over the store field. Removal, lookup, clearing and enumeration call
	/// the store directly; adding, setting, object-key reads and CopyTo run handlers fetched by
	/// numeric id.
	/// </summary>
	[Serializable]
	internal sealed class HookedDictionary : BaseDictionary, IEnumerable, ICollection, ISerializable, IDictionary
	{
		/// <summary>
		/// Each handler delegate must match the signature of the handler its id resolves to, or the
		/// cast throws InvalidCastException.
		/// </summary>
		private delegate void SetItemHandler(HookedDictionary dictionary, string key, object value);

		private delegate void AddItemHandler(HookedDictionary dictionary, object key, object value);

		private delegate object GetItemHandler(HookedDictionary dictionary, object key);

		private delegate void SetValueHandler(HookedDictionary dictionary, object key, object value);

		private delegate void CopyToHandler(HookedDictionary dictionary, Array array, int index);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HookedDictionary()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HookedDictionary(BaseDictionary source)
			: base(source)
		{
		}

		/// <summary>
		/// Serialization needs this constructor; it can stay private because the formatter finds it
		/// by reflection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private HookedDictionary(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveEntry(string key)
		{
			_nIV2dugOUBOckyMqej9UmyBOyOK.Remove(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return _nIV2dugOUBOckyMqej9UmyBOyOK.GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IDictionary.Remove(object key)
		{
			_nIV2dugOUBOckyMqej9UmyBOyOK.Remove(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IDictionary.Contains(object key)
		{
			return _nIV2dugOUBOckyMqej9UmyBOyOK.Contains(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Clear()
		{
			_nIV2dugOUBOckyMqej9UmyBOyOK.Clear();
		}

		public override object this[string key]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads go straight to the store while writes go through a handler, so the two
				// paths can differ.
				return _nIV2dugOUBOckyMqej9UmyBOyOK[key];
			}
			set
			{
				try
				{
					((SetItemHandler)Module1.Invoke.Invoke(7749))(this, key, value);
				}
				catch
				{
					// A bare throw rethrows the handler's exception unchanged, keeping its stack
					// trace.
					throw;
				}
			}
		}

		void IDictionary.Add(object key, object value)
		{
			try
			{
				((AddItemHandler)Module1.Invoke.Invoke(7750))(this, key, value);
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
				// Reporting writable and not fixed-size tells callers that Add and Remove are
				// allowed.
				return false;
			}
		}

		object IDictionary.this[object key]
		{
			get
			{
				try
				{
					return ((GetItemHandler)Module1.Invoke.Invoke(7751))(this, key);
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
					((SetValueHandler)Module1.Invoke.Invoke(7752))(this, key, value);
				}
				catch
				{
					throw;
				}
			}
		}

		ICollection IDictionary.Values
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _nIV2dugOUBOckyMqej9UmyBOyOK.Values;
			}
		}

		ICollection IDictionary.Keys
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _nIV2dugOUBOckyMqej9UmyBOyOK.Keys;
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

		void ICollection.CopyTo(Array array, int index)
		{
			try
			{
				((CopyToHandler)Module1.Invoke.Invoke(7753))(this, array, index);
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
				return _nIV2dugOUBOckyMqej9UmyBOyOK.IsSynchronized;
			}
		}

		object ICollection.SyncRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _nIV2dugOUBOckyMqej9UmyBOyOK.SyncRoot;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable)_nIV2dugOUBOckyMqej9UmyBOyOK).GetEnumerator();
		}
	}
}
