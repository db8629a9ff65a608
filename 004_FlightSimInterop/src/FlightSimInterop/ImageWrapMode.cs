/*
 * Five wrap modes numbered 0 to 4; Tile is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum ImageWrapMode
    {
        Tile,
        TileFlipX,
        TileFlipY,
        TileFlipXY,
        Clamp
    }
}
