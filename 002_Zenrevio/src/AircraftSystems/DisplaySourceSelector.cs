/*
 * Creates the overhead display source switch with positions Auto, All on 1 and All on 2, plus the
 * two DEU failure units, indexed 0 and 1. Both units receive the same switch and the same
 * alternate location. DeuFilter supplies a predicate over a unit's flag.
 */
using AircraftSystems;
using ObdeTro;
using System;

namespace AircraftSystems
{
	internal partial class DisplaySourceSelector
	{
		public DisplaySourceSelector(AircraftModel d)
		{
			this.aircraft = d;
			this.displaySourceSwitch = new MultiPositionSwitch("Display source", EntityLookup._7SPlZISVluboo9B21owfloDCMaI(GlobalEntityEnum.S_OH_DISPLAY_SOURCE), AnnunciatorPanel.Overhead, new string[]
			{
				"Auto",
				"All on 1",
				"All on 2"
			});
			// Unit 0 takes its location from one aircraft member, while unit 1 takes element [1]
			// of an array member.
			this.DeuFailures = new DeuFailure[]
			{
				new DeuFailure(d._91FSyfuVjPs4n8OEL3E6fl74dAJ._Ci09MoWtB4CFXAYoXIrnXNrSAxR, d._91FSyfuVjPs4n8OEL3E6fl74dAJ._10q75asdM8F07PcpqvCFD8FQjpl, this.displaySourceSwitch, 0),
				new DeuFailure(d._91FSyfuVjPs4n8OEL3E6fl74dAJ._zGCC4u2adALfHqDKurWcAlELEff[1], d._91FSyfuVjPs4n8OEL3E6fl74dAJ._10q75asdM8F07PcpqvCFD8FQjpl, this.displaySourceSwitch, 1)
			};
		}

		public DeuFailure[] DeuFailures;

		private ComponentState displaySourceSwitch;

		private AircraftModel aircraft;

		[Serializable]
		private sealed class DeuFilter
		{
			public DeuFilter()
			{
			}

			internal bool IsOn(DeuFailure d)
			{
				return d._dBYAnWpCgiBArw68vNlLCksi6Mp;
			}

			public static readonly DisplaySourceSelector.DeuFilter Instance = new DeuFilter();

			/// <summary>
			/// This static field is null until something assigns it; it is not set here.
			/// </summary>
			public static Func<DeuFailure, bool> IsDeuOn;
		}
	}
}
