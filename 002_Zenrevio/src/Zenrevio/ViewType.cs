using System.Net.Http;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ViewType
	{
		internal static readonly ViewType parentVersion;
	}
}
