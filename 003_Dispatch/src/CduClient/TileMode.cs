/*
 * Tiling modes: repeat, flip on X, on Y or on both, or clamp.
 */
namespace CduClient
{
    internal enum TileMode
    {
        Tile,
        TileFlipX,
        TileFlipY,
        TileFlipXY,
        Clamp
    }
}
