/*
 * Overwrites the caller's List enumerator through ref with a default one, detaching it from any
 * PageEventArgs list.
 */
using System.Collections.Generic;

namespace ZenreVio
{
	internal sealed class DeploymentDictionary
	{
		internal static void DisableDisk(ref System.Collections.Generic.List<PageEventArgs>.Enumerator parentVersion)
		{
			parentVersion = default(System.Collections.Generic.List<PageEventArgs>.Enumerator);
		}
	}
}
