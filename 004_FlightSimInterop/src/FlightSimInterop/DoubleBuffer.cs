/*
 * Keeps two copies of an entry set: a committed Stable one and a Working one for edits. BeginEdit
 * clones Stable into Working on the first edit. Commit clones Working back into Stable, then
 * clears Working, raising Flipping before and Flipped after. Discard also raises Discarded.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace FlightSimInterop
{
	internal class DoubleBuffer<T> where T : EntrySet
	{
		private T stable;

		private T working;

		public Action Flipped;

		public Action Flipping;

		public Action Discarded;

		public bool IsModified
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Working.IsModified;
			}
		}

		public T Stable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return stable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				stable = value;
			}
		}

		public T Working
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return working;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				working = value;
			}
		}

		/// <summary>
		/// Returns Working only while an edit is pending; otherwise it returns the committed Stable
		/// copy.
		/// </summary>
		public T Current
		{
			get
			{
				if (!IsModified)
				{
					return Stable;
				}
				return Working;
			}
		}

		internal DoubleBuffer()
		{
			Working = Activator.CreateInstance<T>();
			Stable = Activator.CreateInstance<T>();
		}

		public T BeginEdit()
		{
			// If an edit is already pending, the same Working object is returned, so repeated
			// BeginEdit calls share one edit.
			if (!IsModified)
			{
				Working = (T)Stable.Clone();
				Working.IsModified = true;
			}
			return Working;
		}

		public void Commit()
		{
			Flipping?.Invoke();
			// After Stable takes a clone of Working, Discard clears Working and its flag, so
			// Current falls back to Stable.
			Stable = (T)Working.Clone();
			Discard();
			Flipped?.Invoke();
		}

		public void Discard()
		{
			Working.Discard();
			Working.IsModified = false;
			Discarded?.Invoke();
		}

		public void Reset()
		{
			// Clears Working first, which also raises Discarded, and then clears the committed
			// copy.
			Discard();
			Stable.Discard();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public XElement ToXml()
		{
			return Stable.ToXml();
		}
	}
}
