using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static Switch reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class ProcessDictionary
	{
		internal static Switch parentVersion;
	}
}
