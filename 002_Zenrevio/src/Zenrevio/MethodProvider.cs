namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class MethodProvider
	{
		internal static readonly MethodProvider parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal bool Invoke(Core.PluginTree.g p0, ToolboxQueue p1)
		{
		    throw new System.NotSupportedException("MethodProvider: hidden body");
		}
	}
}
