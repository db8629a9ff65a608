/*
 * Keeps a stable and a working copy of a Snapshot. GetForWrite clones the stable copy into the
 * working slot on first write and marks it dirty; Commit clones it back to stable and then clears
 * it. Callbacks fire around commit and on discard.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal class VersionedValue<T> where T : Snapshot
	{
		public Action Committed;

		public Action Committing;

		public Action Discarded;

		private T _stable;

		private T _working;

		public bool IsDirty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Working.IsDirty;
			}
		}

		public T Stable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _stable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_stable = value;
			}
		}

		public T Working
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _working;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_working = value;
			}
		}

		public T Current
		{
			get
			{
				// Readers see pending edits only while the working copy is dirty.
				if (!IsDirty)
				{
					return Stable;
				}
				return Working;
			}
		}

		internal VersionedValue()
		{
			Working = Activator.CreateInstance<T>();
			Stable = Activator.CreateInstance<T>();
		}

		public T GetForWrite()
		{
			// Cloning only when clean makes repeated writes share one working copy.
			if (!IsDirty)
			{
				Working = (T)Stable.Clone();
				Working.IsDirty = true;
			}
			return Working;
		}

		public void Commit()
		{
			if (Committing != null)
			{
				Committing();
			}
			// Stable receives a clone, so later edits to Working leave it untouched; Discarded
			// fires before Committed.
			Stable = (T)Working.Clone();
			DiscardChanges();
			if (Committed != null)
			{
				Committed();
			}
		}

		public void DiscardChanges()
		{
			Working.DiscardChanges();
			Working.IsDirty = false;
			if (Discarded != null)
			{
				Discarded();
			}
		}

		public void Reset()
		{
			DiscardChanges();
			// Reset also clears the stable copy's own pending changes.
			Stable.DiscardChanges();
		}
	}
}
