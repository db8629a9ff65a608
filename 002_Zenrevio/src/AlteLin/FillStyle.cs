namespace AlteLin
{
    /// <summary>
    /// Determines the color mode.
    /// </summary>
    public enum FillStyle
    {
        /// <summary>
        /// The background is transparent.
        /// </summary>
        None,

        /// <summary>
        /// The background is a solid color.
        /// </summary>
        Solid,

        /// <summary>
        /// The background is a patterned fill.
        /// </summary>
        Hatch,

        /// <summary>
        /// The background is an image.
        /// </summary>
        Texture
    }
}
