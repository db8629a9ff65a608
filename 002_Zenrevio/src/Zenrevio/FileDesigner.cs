/*
 * Returns the XNode array's length as nuint, counting null slots too; a null array throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class FileDesigner
	{
		internal static nuint DisableDisk(System.Xml.Linq.XNode[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
