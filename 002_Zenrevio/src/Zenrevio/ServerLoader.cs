namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ServerLoader
	{
		internal static readonly ServerLoader parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal bool Invoke(Core.PluginTree.g p0, ToolboxQueue p1)
		{
		    throw new System.NotSupportedException("ServerLoader: hidden body");
		}
	}
}
