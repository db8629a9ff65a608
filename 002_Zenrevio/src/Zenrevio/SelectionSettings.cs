using FSUIPC;

namespace ZenreVio
{
	/// <summary>
	/// Shared bool array; it is null until assigned, and new elements default to false.
	/// </summary>
	internal sealed class SelectionSettings
	{
		internal static bool[] parentVersion;
	}
}
