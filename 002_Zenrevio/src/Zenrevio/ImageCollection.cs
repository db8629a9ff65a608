/*
 * Overwrites the caller's dictionary value enumerator through ref with a default one, so it no
 * longer walks any dictionary's DeploymentConverter values or holds its position.
 */
using System.Collections.Generic;

namespace ZenreVio
{
	internal sealed class ImageCollection
	{
		internal static void DisableDisk(ref System.Collections.Generic.Dictionary<int, ToolbarDictionary.DeploymentConverter>.ValueCollection.Enumerator parentVersion)
		{
			parentVersion = default(System.Collections.Generic.Dictionary<int, ToolbarDictionary.DeploymentConverter>.ValueCollection.Enumerator);
		}
	}
}
