namespace FlightSimInterop
{
    /// <summary>
    /// Names the five ways a brush can wrap: plain tiling, flipped tiling, or clamping.
    /// </summary>
    internal enum BrushWrapMode
    {
        Tile,
        TileFlipX,
        TileFlipY,
        TileFlipXY,
        Clamp
    }
}
