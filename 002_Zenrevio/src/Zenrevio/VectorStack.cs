namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class VectorStack
	{
		internal static readonly VectorStack parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal bool Invoke(string p0, bool p1)
		{
		    throw new System.NotSupportedException("VectorStack: hidden body");
		}
	}
}
