using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared dictionary keyed by string; it is null until assigned, and keys compare
	/// case-sensitively by default.
	/// </summary>
	internal sealed class PcitureType
	{
		internal static Dictionary<string, AssistantSettings> parentVersion;
	}
}
