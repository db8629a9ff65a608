/*
 * Overwrites the caller's dictionary value enumerator through ref with a default one, so it no
 * longer walks any dictionary's AssistantSettings values.
 */
using System.Collections.Generic;

namespace ZenreVio
{
	internal sealed class MethodManager
	{
		internal static void DisableDisk(ref System.Collections.Generic.Dictionary<string, AssistantSettings>.ValueCollection.Enumerator parentVersion)
		{
			parentVersion = default(System.Collections.Generic.Dictionary<string, AssistantSettings>.ValueCollection.Enumerator);
		}
	}
}
