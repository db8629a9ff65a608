namespace ZenreVio
{
	/// <summary>
	/// Shared static SolutionContext reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class NodeLoader
	{
		internal static SolutionContext parentVersion;
	}
}
