using Ionic.Zip;
using System.Security.Cryptography;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ViewProvider
	{
		internal static readonly ViewProvider parentVersion;
	}
}
