namespace ZenreVio
{
    /// <summary>
    /// The readonly static is never initialized here, so it is always null.
    /// </summary>
    internal sealed class MenuItemList
    {
        internal static readonly MenuItemList parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(ref Core.FormLoader.DiskService p0, System.Runtime.CompilerServices.IAsyncStateMachine p1)
        {
            throw new System.NotSupportedException("MenuItemList: hidden body");
        }
    }
}
