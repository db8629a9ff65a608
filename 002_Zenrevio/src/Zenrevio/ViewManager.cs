using Ionic.Zip;
using System.Security.Permissions;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ViewManager
	{
		internal static readonly ViewManager parentVersion;
	}
}
