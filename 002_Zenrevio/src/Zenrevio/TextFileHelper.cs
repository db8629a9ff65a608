namespace ZenreVio
{
    /// <summary>
    /// The readonly static is never initialized here, so it is always null.
    /// </summary>
    internal sealed class TextFileHelper
    {
        internal static readonly TextFileHelper parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal bool Invoke(Core.ServerManager.ResourceQueue p0, FunctionCollection p1)
        {
            throw new System.NotSupportedException("TextFileHelper: hidden body");
        }
    }
}
