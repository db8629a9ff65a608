namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class NetworkToken
	{
		internal static readonly NetworkToken parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal string Invoke(string p0, string p1)
		{
		    throw new System.NotSupportedException("NetworkToken: hidden body");
		}
	}
}
