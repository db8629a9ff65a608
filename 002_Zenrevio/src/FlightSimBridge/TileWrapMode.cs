namespace FlightSimBridge
{
    /// <summary>
    /// Values 0 to 4 match the unmanaged WrapMode values named below, so keep them fixed.
    /// TileFlipXY is 3, FlipX 1 plus FlipY 2.
    /// </summary>
    enum TileWrapMode
    {
        /// <summary>
        /// Tiles the brush.
        /// </summary>
        /// <unmanaged>WrapMode::WrapModeTile</unmanaged>
        Tile = 0,
        /// <summary>
        /// Reverses the horizontal direction of the brush before tiling.
        /// </summary>
        /// <unmanaged>WrapMode::WrapModeTileFlipX</unmanaged>
        TileFlipX = 1,
        /// <summary>
        /// Reverses the vertical direction of the brush before tiling.
        /// </summary>
        /// <unmanaged>WrapMode::WrapModeTileFlipY</unmanaged>
        TileFlipY = 2,
        /// <summary>
        /// Reverses the horizontal and vertical directions of the brush before tiling.
        /// </summary>
        /// <unmanaged>WrapMode::WrapModeTileFlipXY</unmanaged>
        TileFlipXY = 3,
        /// <summary>
        /// Clamps the brush.
        /// </summary>
        /// <unmanaged>WrapMode::WrapModeClamp</unmanaged>
        Clamp = 4,
    }
}
