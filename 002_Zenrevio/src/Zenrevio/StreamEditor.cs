namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class StreamEditor
	{
		internal static readonly StreamEditor parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal void Invoke(ToolboxContext.n p0, object p1, System.EventArgs p2)
		{
		    throw new System.NotSupportedException("StreamEditor: hidden body");
		}
	}
}
