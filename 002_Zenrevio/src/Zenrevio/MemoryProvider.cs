namespace ZenreVio
{
	/// <summary>
	/// Shared static Panel reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class MemoryProvider
	{
		internal static System.Windows.Forms.Panel parentVersion;
	}
}
