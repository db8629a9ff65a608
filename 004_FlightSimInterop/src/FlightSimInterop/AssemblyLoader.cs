/*
 * Declares a holder for a list of assemblies, which the empty constructor leaves null.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace FlightSimInterop;

internal class AssemblyLoader
{
	private IList<Assembly> _assemblies;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public AssemblyLoader()
	{
	}
}
