using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class XmlFileResolver
	{
		internal static readonly XmlFileResolver parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal int[] Invoke(NetworkDictionary p0)
		{
		    throw new System.NotSupportedException("XmlFileResolver: hidden body");
		}
	}
}
