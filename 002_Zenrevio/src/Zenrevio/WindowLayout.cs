using System.Collections.Generic;
using System.Security.Permissions;

namespace ZenreVio
{
	internal sealed class WindowLayout
	{
		/// <summary>
		/// Shared map from char to ulong; it is null until assigned.
		/// </summary>
		internal static Dictionary<char, ulong> parentVersion;
	}
}
