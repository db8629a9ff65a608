using BeldaLor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static PageFactory reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class ToolbarLoader
	{
		internal static PageFactory parentVersion;
	}
}
