namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class NodeType
	{
		internal static readonly NodeType parentVersion;
	}
}
