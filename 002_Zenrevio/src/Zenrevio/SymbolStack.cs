using Ionic.Zip;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class SymbolStack
	{
		/// <summary>
		/// Shared static BuilderList reference; it is null until some code assigns it.
		/// </summary>
		internal static BuilderList parentVersion;
	}
}
