namespace AsyncStateMachines
{
    internal enum WrapMode
    {
        /// <summary>
        /// Implicit order gives Tile 0 through Clamp 4; reordering changes stored numbers.
        /// </summary>
        Tile,
        TileFlipX,
        TileFlipY,
        TileFlipXY,
        Clamp
    }
}
