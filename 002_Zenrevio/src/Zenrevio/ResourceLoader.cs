namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ResourceLoader
	{
		internal static readonly ResourceLoader parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal System.Action<CyvoTor.StatusBarStatus, string, bool> Invoke()
		{
		    throw new System.NotSupportedException("ResourceLoader: hidden body");
		}
	}
}
