using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	/// <summary>
	/// Tile is 0, so an uninitialised mode tiles without mirroring.
	/// </summary>
	internal enum WrapMode
	{
		/// <summary>
		/// Kachelt die Textur mit normaler Orientierung von Oben links nach unten rechts.
		/// </summary>
		Tile,
		/// <summary>
		/// Kachelt die Textur horizontal gespiegelt von Oben rechts nach unten links.
		/// </summary>
		TileFlipX,
		/// <summary>
		/// Kachelt die Textur vertikal gespiegelt von Unten links nach oben rechts.
		/// </summary>
		TileFlipY,
		/// <summary>
		/// Kachelt die Textur horizontal und vertikal gespiegelt von Unten rechts nach oben links
		/// </summary>
		TileFlipXY,
		/// <summary>
		/// Clamp is 4, the last mode, and is the only mode that does not tile.
		/// </summary>
		Clamp,
	}
}
