/*
 * A container with one list for each kind of scene content: sprites, labels, sounds, animations,
 * raw byte blobs, scripts, meshes and bindings. Only code in this assembly can replace a list. The
 * getters return the lists themselves, so any caller can change their contents.
 */
using System.Collections.Generic;

namespace Dispatch
{

	internal class SceneData
	{

		/// <summary>
		/// None of these fields is initialized, so each list stays null until its internal setter
		/// assigns it.
		/// </summary>
		private List<Pen2> _sprites;
		private List<BrushRef> _labels;
		private List<SceneState> _sounds;
		private List<AssetRecord> _animations;
		private List<byte[]> _blobs;
		private List<PathRef> _scripts;
		private List<Mesh> _meshes;
		private List<Binding> _bindings;

		public List<Pen2> Sprites
		{
			get => _sprites;
			internal set => _sprites = value;
		}

		public List<BrushRef> Labels
		{
			get => _labels;
			internal set => _labels = value;
		}

		public List<SceneState> Sounds
		{
			get => _sounds;
			internal set => _sounds = value;
		}

		public List<AssetRecord> Animations
		{
			get => _animations;
			internal set => _animations = value;
		}

		public List<byte[]> Blobs
		{
			get => _blobs;
			internal set => _blobs = value;
		}

		public List<PathRef> Scripts
		{
			get => _scripts;
			internal set => _scripts = value;
		}

		public List<Mesh> Meshes
		{
			get => _meshes;
			internal set => _meshes = value;
		}

		public List<Binding> Bindings
		{
			get => _bindings;
			internal set => _bindings = value;
		}
	}

}
