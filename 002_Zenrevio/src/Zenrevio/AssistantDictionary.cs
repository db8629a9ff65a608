/*
 * Resets a List<ClientQueue> enumerator, passed by reference, to its default value, tied to no
 * list.
 */
using System.Collections.Generic;

namespace ZenreVio
{
	internal sealed class AssistantDictionary
	{
		internal static void DisableDisk(ref List<ClientQueue>.Enumerator target)
		{
			target = default(List<ClientQueue>.Enumerator);
		}
	}
}
