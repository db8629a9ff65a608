using CyvoTor;
using BeldaLor;

namespace ZenreVio
{
	/// <summary>
	/// Typed as object, so readers must cast and check for null.
	/// </summary>
	internal sealed class StoreInfo
	{
		internal static object parentVersion;
	}
}
