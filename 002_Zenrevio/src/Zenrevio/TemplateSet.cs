using CyvoTor;
using System.Collections;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared enumerator of HardwareEntry; it is null until assigned.
	/// </summary>
	internal sealed class TemplateSet
	{
		internal static IEnumerator<HardwareEntry> parentVersion;
	}
}
