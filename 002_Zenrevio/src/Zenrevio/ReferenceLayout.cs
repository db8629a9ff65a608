namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ReferenceLayout
	{
		internal static readonly ReferenceLayout parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal bool Invoke(System.Windows.Forms.Form p0, PluginInfo.ContextTree p1, string p2)
		{
		    throw new System.NotSupportedException("ReferenceLayout: hidden body");
		}
	}
}
