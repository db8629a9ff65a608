/// <summary>
/// Tiling modes with optional X and Y flipping, plus Clamp, with Tile as the default value 0.
/// </summary>
internal enum WrapMode
{
	Tile,
	TileFlipX,
	TileFlipY,
	TileFlipXY,
	Clamp
}
