using System.Collections;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared enumerator; it is null until assigned, and its position is shared by every user.
	/// </summary>
	internal sealed class NodeLayout
	{
		internal static IEnumerator<IconAttribute.ProcessInfo> parentVersion;
	}
}
