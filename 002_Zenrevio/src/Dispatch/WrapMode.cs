/*
 * Texture wrap modes, with Tile as the zero default.
 */
namespace Dispatch
{
    internal enum WrapMode
    {
        Tile,
        TileFlipX,
        TileFlipY,
        TileFlipXY,
        Clamp
    }
}
