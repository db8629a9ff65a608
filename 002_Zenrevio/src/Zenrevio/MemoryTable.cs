namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class MemoryTable
	{
		internal static readonly MemoryTable parentVersion;
	}
}
