namespace ZenreVio
{
	/// <summary>
	/// Shared static LineTable reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class ProcessList
	{
		internal static LineTable parentVersion;
	}
}
