namespace ZenreVio
{
	/// <summary>
	/// Static CommandType, null until some code assigns it.
	/// </summary>
	internal sealed class NodeResolver
	{
		internal static CommandType parentVersion;
	}
}
