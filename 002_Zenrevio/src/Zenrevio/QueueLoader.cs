using FSUIPC;
using CyvoTor;
using System.Collections;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared enumerator of EmulatorEditor; it is null until assigned, with one shared position.
	/// </summary>
	internal sealed class QueueLoader
	{
		internal static IEnumerator<EmulatorEditor> parentVersion;
	}
}
