namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class OutlineProvider
	{
		internal static readonly OutlineProvider parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal void Invoke(AssemblyQueue p0)
		{
		    throw new System.NotSupportedException("OutlineProvider: hidden body");
		}
	}
}
