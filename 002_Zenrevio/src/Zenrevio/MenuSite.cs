namespace ZenreVio
{
    /// <summary>
    /// The readonly static is never initialized here, so it is always null.
    /// </summary>
    internal sealed class MenuSite
    {
        internal static readonly MenuSite parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(ToolboxContext.GroupOptions p0)
        {
            throw new System.NotSupportedException("MenuSite: hidden body");
        }
    }
}
