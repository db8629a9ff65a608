/*
 * Five modes, Tile (0) to Clamp (4); Tile is the default.
 */
namespace App.Sequences;
internal enum WrapMode
{
	Tile,
	TileFlipX,
	TileFlipY,
	TileFlipXY,
	Clamp
}
