/*
 * Five wrap modes; the Tile variants take zero to three and Clamp takes four.
 */
namespace Dispatch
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
