/*
 * Wraps the autopilot-disconnect sound as a component that registers its own chime, and that
 * chime's activation condition is whether an internal stopwatch is running.
 */
using System.Diagnostics;

namespace AircraftSystems
{
	internal class AutopilotDisconnectChime : CockpitComponent
	{
		private bool silenced;

		private readonly CockpitComponent powerSource;

		private readonly Stopwatch soundTimer = new Stopwatch();

		internal AutopilotDisconnectChime(string name, string soundFile, CockpitComponent source)
		{
			// Holds the power source handed in by the aural warning system.
			powerSource = source;
			new AuralChime(name, soundFile, true, new AuralChime.ActivationCondition(IsSounding), true, 1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Silence()
		{
			silenced = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsSounding()
		{
			// Sounding is tied only to the stopwatch's running state.
			return soundTimer.IsRunning;
		}
	}
}
