namespace ZenreVio
{
	internal sealed class XmlFileInfo
	{
		/// <summary>
		/// The readonly static is never initialized here, so it is always null.
		/// </summary>
		internal static readonly XmlFileInfo parentVersion;
	}
}
