using FSUIPC;

namespace ZenreVio
{
	/// <summary>
	/// Sealed, with no constructor or initializer, so this readonly field always stays null.
	/// </summary>
	internal sealed class MemoryEditor
	{
		internal static readonly MemoryEditor parentVersion;
	}
}
