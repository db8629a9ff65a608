namespace ZenreVio
{
    /// <summary>
    /// The readonly static is never initialized here, so it is always null.
    /// </summary>
    internal sealed class AddinList
    {
        internal static readonly AddinList parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(ToolboxContext.OptionsSite p0)
        {
            throw new System.NotSupportedException("AddinList: hidden body");
        }
    }
}
