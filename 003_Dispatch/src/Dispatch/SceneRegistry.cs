/*
 * Gives scene objects integer ids the first time they are resolved and lists the registered
 * objects of each kind. Sprites, labels, scripts and meshes each have an IdAssigner, and MediaHost
 * holds the assigners for sounds and animations. Blobs and bindings are plain lists with no ids.
 * An object shows up in the listings only after it has been given an id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Dispatch
{
	internal partial class SceneRegistry
	{
		private readonly IdAssigner<Pen2> _sprites = new IdAssigner<Pen2>();
		private readonly IdAssigner<BrushRef> _labels = new IdAssigner<BrushRef>();
		private readonly MediaHost _media = new MediaHost();
		private readonly IdAssigner<PathRef> _scripts = new IdAssigner<PathRef>();
		private readonly IdAssigner<Mesh> _meshes = new IdAssigner<Mesh>();
		private readonly List<byte[]> _blobs = new List<byte[]>();
		private readonly List<Binding> _bindings = new List<Binding>();

		/// <summary>
		/// Returns the dictionary's live key collection rather than a copy, so it reflects keys
		/// added later.
		/// </summary>
		public IEnumerable<Pen2> EnumerateSprites()
		{
			return _sprites.EnumerateKeys();
		}

		public IEnumerable<BrushRef> EnumerateLabels()
		{
			return _labels.EnumerateKeys();
		}

		public IEnumerable<SceneState> EnumerateSounds()
		{
			return _media.EnumerateSounds();
		}

		public IEnumerable<AssetRecord> EnumerateAnimations()
		{
			return _media.EnumerateAnimations();
		}

		public IEnumerable<PathRef> EnumerateScripts()
		{
			return _scripts.ListKeys();
		}

		public IEnumerable<Mesh> EnumerateMeshes()
		{
			return _meshes.ListKeys();
		}

		public IEnumerable<byte[]> EnumerateBlobs()
		{
			return _blobs;
		}

		/// <summary>
		/// Each read builds a new snapshot list of the current keys.
		/// </summary>
		public List<Pen2> Sprites => _sprites.ListKeys();
		public List<BrushRef> Labels => _labels.ListKeys();
		public List<SceneState> Sounds => _media.EnumerateSounds().ToList();
		public List<AssetRecord> Animations => _media.EnumerateAnimations().ToList();
		public List<PathRef> Scripts => _scripts.ListKeys();
		public List<Mesh> Meshes => _meshes.ListKeys();
		/// <summary>
		/// Returns the backing list itself, so AddBinding and outside callers change the same list.
		/// </summary>
		public List<Binding> Bindings => _bindings;

		public void AddBinding(Binding c)
		{
			Bindings.Add(c);
		}

		public int Resolve(Pen2 c)
		{
			return _sprites.GetId(c);
		}

		public int Resolve(FontRef c)
		{
			return _media.Resolve(c);
		}

		public int Resolve(PathRef c)
		{
			return _scripts.GetId(c);
		}

		public int Resolve(Mesh c)
		{
			return _meshes.GetId(c);
		}

		/// <summary>
		/// Each assigner keeps its own counter, so ids are unique only within one kind: the first
		/// sprite and the first mesh both get 0. Keys match by T0's equality and hash code.
		/// </summary>
		private class IdAssigner<T0>
		{
			private int _nextId;
			private readonly Dictionary<T0, int> _ids = new Dictionary<T0, int>();
			private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

			/// <summary>
			/// A hit is served under the shared read lock. A miss takes the write lock and checks
			/// again, because another thread may have added the key in between; without that second
			/// check, one object could get two ids. For example, keys A, B, A get the ids 0, 1, 0.
			/// </summary>
			public int GetId(T0 c)
			{
				_lock.EnterReadLock();
				int d;
				bool f = _ids.TryGetValue(c, out d);
				_lock.ExitReadLock();
				if (f)
				{
					return d;
				}
				_lock.EnterWriteLock();
				if (!_ids.TryGetValue(c, out d))
				{
					d = _nextId++;
					_ids[c] = d;
				}
				_lock.ExitWriteLock();
				return d;
			}

			public List<T0> ListKeys()
			{
				return _ids.Keys.ToList();
			}

			public IEnumerable<T0> EnumerateKeys()
			{
				return _ids.Keys;
			}
		}

		private partial class MediaHost
		{
			/// <summary>
			/// These two assigners count separately from the registry's own assigners.
			/// </summary>
			private IdAssigner<SceneState> _sounds = new IdAssigner<SceneState>();
			private IdAssigner<AssetRecord> _animations = new IdAssigner<AssetRecord>();

			public IEnumerable<SceneState> EnumerateSounds()
			{
				return _sounds.EnumerateKeys();
			}

			public IEnumerable<AssetRecord> EnumerateAnimations()
			{
				return _animations.EnumerateKeys();
			}
		}
	}
}
