using BeldaLor;

namespace ZenreVio
{
	/// <summary>
	/// Shared GlobalEntityId array; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class ResourceTable
	{
		internal static GlobalEntityId[] parentVersion;
	}
}
