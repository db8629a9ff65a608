namespace ZenreVio
{
    /// <summary>Panel element name constants; their texts are in no file, so each holds its own name.</summary>
    internal static class PanelElement
    {
        /// <summary>The start of the names of the outputs a driver drives itself.</summary>
        internal const string OUTPUT_INTERNAL_PREFIX = "OUTPUT_INTERNAL_PREFIX";
    }
}
