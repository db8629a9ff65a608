namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class StreamSettings
	{
		internal static readonly StreamSettings parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal void Invoke(Core.ServerManager p0, ActionAttribute p1)
		{
		    throw new System.NotSupportedException("StreamSettings: hidden body");
		}
	}
}
