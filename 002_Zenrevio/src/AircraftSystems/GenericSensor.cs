/*
 * Declares a sensor component that adds nothing to its cockpit-component base.
 */
using System.Runtime.CompilerServices;

namespace AircraftSystems;

internal class GenericSensor : CockpitComponent
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public GenericSensor()
	{
	}
}
