namespace ZenreVio
{
    /// <summary>
    /// The readonly static is never initialized here, so it is always null.
    /// </summary>
    internal sealed class ConditionDesigner
    {
        internal static readonly ConditionDesigner parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(ref Core.FormLoader.DiskService p0)
        {
            throw new System.NotSupportedException("ConditionDesigner: hidden body");
        }
    }
}
