using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static Airway reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class SymbolCollection
	{
		internal static Airway parentVersion;
	}
}
