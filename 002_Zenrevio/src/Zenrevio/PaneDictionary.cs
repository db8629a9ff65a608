using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared enumerator of ControlStack; it is null until assigned.
	/// </summary>
	internal sealed class PaneDictionary
	{
		internal static IEnumerator<ControlStack> parentVersion;
	}
}
