using System.Net.Http;

namespace Zenrevio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class Stub
	{
		internal static readonly Stub parentVersion;
	}
}
