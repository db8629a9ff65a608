/*
 * Overwrites the caller's dictionary value enumerator through ref with a default one, so it no
 * longer walks any dictionary's ActionContext values.
 */
using System.Collections.Generic;

namespace ZenreVio
{
	internal sealed class DialogLayout
	{
		internal static void DisableDisk(ref System.Collections.Generic.Dictionary<int, StubLoader.ActionContext>.ValueCollection.Enumerator parentVersion)
		{
			parentVersion = default(System.Collections.Generic.Dictionary<int, StubLoader.ActionContext>.ValueCollection.Enumerator);
		}
	}
}
