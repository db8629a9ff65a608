namespace ZenreVio
{
    /// <summary>
    /// The readonly static is never initialized here, so it is always null.
    /// </summary>
    internal sealed class DomainType
    {
        internal static readonly DomainType parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(ToolboxContext.OptionsSite p0)
        {
            throw new System.NotSupportedException("DomainType: hidden body");
        }
    }
}
