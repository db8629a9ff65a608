/*
 * Runtime type that only passes "CoreRT" to the RuntimeBase constructor.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop;

internal class CoreRtRuntime : RuntimeBase
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CoreRtRuntime()
		: base("CoreRT")
	{
	}
}
