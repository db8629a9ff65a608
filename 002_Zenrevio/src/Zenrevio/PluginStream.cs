namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class PluginStream
	{
		internal static readonly PluginStream parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal string Invoke(Core.PluginTree p0, System.DateTime? p1)
		{
		    throw new System.NotSupportedException("PluginStream: hidden body");
		}
	}
}
