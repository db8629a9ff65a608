/*
 * Returns the MethodConverter array's length as nuint, e.g. 4 entries give 4; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class EmulatorToken
	{
		internal static nuint DisableDisk(StubLoader.ActionContext.MethodConverter[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
