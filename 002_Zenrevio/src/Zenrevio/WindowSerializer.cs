using Ionic.Zip;
using CyvoTor;
using CyvoTor.Lic.Core;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class WindowSerializer
	{
		internal static readonly WindowSerializer parentVersion;
	}
}
