using BeldaLor;
using Structura.Shared.Native;

namespace Zenrevio
{
	/// <summary>
	/// Shared GlobalEntityId array; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class ResourceTable
	{
		internal static GlobalEntityId[] parentVersion;
	}
}
