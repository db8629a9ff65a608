namespace ZenreVio
{
	/// <summary>
	/// Shared string array; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class NodeSerializer
	{
		internal static string[] parentVersion;
	}
}
