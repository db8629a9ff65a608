namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class SymbolTable
	{
		internal static readonly SymbolTable parentVersion;
	}
}
