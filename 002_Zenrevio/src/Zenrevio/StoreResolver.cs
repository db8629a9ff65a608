namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class StoreResolver
	{
		internal static readonly StoreResolver parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal System.Uri Invoke(Core.PluginTree p0)
		{
		    throw new System.NotSupportedException("StoreResolver: hidden body");
		}
	}
}
