using System.Net.Http.Headers;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ToolboxFactory
	{
		internal static readonly ToolboxFactory parentVersion;
	}
}
