using BeldaLor;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class Partition
	{
		internal static readonly Partition parentVersion;
	}
}
