/*
 * Runtime type that only passes "Core" to the RuntimeBase constructor.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop;

internal class CoreRuntime : RuntimeBase
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CoreRuntime()
		: base("Core")
	{
	}
}
