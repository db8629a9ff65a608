/*
 * Returns the availableModulesEnum array's length as nuint, e.g. 3 entries give 3; a null array
 * throws NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DeviceLoader
	{
		internal static nuint DisableDisk(ToolbarDictionary.DeploymentConverter.availableModulesEnum[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
