/*
 * Static class holding a public started flag that any code can set.
 */
using System.Runtime.CompilerServices;

internal static class ProgramHost
{
	public static bool IsStarted;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ProgramHost()
	{
	}
}
