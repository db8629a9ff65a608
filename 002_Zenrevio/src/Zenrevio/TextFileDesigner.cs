namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class TextFileDesigner
	{
		internal static readonly TextFileDesigner parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal void Invoke(NetworkDictionary p0, System.DateTime p1, string p2)
		{
		    throw new System.NotSupportedException("TextFileDesigner: hidden body");
		}
	}
}
