namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class SymbolDictionary
	{
		internal static readonly SymbolDictionary parentVersion;
	}
}
