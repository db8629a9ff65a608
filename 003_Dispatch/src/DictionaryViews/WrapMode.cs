/*
 * Texture wrap modes: tiling, tiling flipped along X, Y or both, or clamp.
 */
namespace DictionaryViews
{
    internal enum WrapMode
    {
        Tile = 0,
        TileFlipX = 1,
        TileFlipY = 2,
        TileFlipXY = 3,
        Clamp = 4,
    }
}
