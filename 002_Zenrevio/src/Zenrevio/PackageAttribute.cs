using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared int array; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class PackageAttribute
	{
		internal static int[] parentVersion;
	}
}
