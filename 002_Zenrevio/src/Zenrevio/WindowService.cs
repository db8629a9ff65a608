using CyvoTor;

namespace ZenreVio
{
	internal sealed class WindowService
	{
		/// <summary>
		/// Shared enumerator of Phidget devices; it is null until assigned.
		/// </summary>
		internal static System.Collections.Generic.IEnumerator<Phidgets.Phidget> parentVersion;
	}
}
