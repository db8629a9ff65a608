/*
 * Tests two native-sized integers for inequality; nint and IntPtr are the same type, so values
 * compare directly.
 */
using System;

namespace ZenreVio
{
	internal sealed class GroupTree
	{
		internal static bool DisableDisk(System.IntPtr parentVersion, nint propStoreLength)
		{
			return parentVersion != propStoreLength;
		}
	}
}
