/*
 * Sets up crew oxygen: a pressure gauge on the oxygen panel that reads the shared static
 * threshold, plus three crew masks and a page whose condition uses that threshold, created only
 * when either feature flag is set.
 */
using ObdeTro;

namespace AlteLin {
	partial class OxygenSystem: Element {
		/// <summary>
		/// Being static, this one value is read by the gauge and page lambdas of every instance; at
		/// 15 the page's "&lt; 10" condition is false.
		/// </summary>
		public static double PressureThreshold = 15;
		readonly PressurizationSystem pressurization;
		double currentPressure;
		/// <summary>
		/// Stays null unless a feature flag is set at construction.
		/// </summary>
		readonly CrewOxygenMask[] masks;

		public OxygenSystem(Aircraft v, PressurizationSystem w) {
			pressurization = w;
			Initialize();

			// The format shows one decimal, so 15 displays as "15.0 PSI".
			new GroupGauge("Oxygen pressure", ElementCategory.Oxygen, EntityResolver.ToEntityId(GlobalEntityEnum.G_OH_CREW_OXYGEN), "{0:0.0} PSI",
				new Element[] { v.ActiveMode.OxygenPanel },
				() => PressureThreshold,
				new[] { 0, 5, 10, 15, 20 });

			if (AircraftOptions.FeatureFlags.PrimaryOption || AircraftOptions.FeatureFlags.SecondaryOption) {
				masks = new[] {
					new CrewOxygenMask("Captain", GlobalEntityEnum.S_OXYMASK_SHUTOFF_CPT, GlobalEntityEnum.B_OXY_FLOW_CPT),
					new CrewOxygenMask("First Officer", GlobalEntityEnum.S_OXYMASK_SHUTOFF_FO, GlobalEntityEnum.B_OXY_FLOW_FO),
					new CrewOxygenMask("Observer", GlobalEntityEnum.S_OXYMASK_SHUTOFF_OBS, GlobalEntityEnum.B_OXY_FLOW_OBS)
				};

				// The condition reads PressureThreshold each time it is invoked, and Initialize is
				// handed over as a method group, not called here.
				new CachedPage2("Crew Oxygen", EntityResolver.ToEntityId(GlobalEntityEnum.F_CREW_OXYGEN), new CyvoTor.ATA(new short[] { 35 }), () => PressureThreshold < 10,
					Initialize
				);
			}
		}

		internal partial class CrewOxygenMask {
			public readonly MultiStateSwitch maskValve;
			public readonly GateElement flowIndicator;

			public CrewOxygenMask(string v, GlobalEntityEnum w, GlobalEntityEnum x) {
				// The states follow array order, with Closed first and Open second.
				maskValve = new MultiStateSwitch("Oxygen Mask Shutoff Valve " + v, EntityResolver.ToEntityId(w), ElementCategory.Oxygen, new[] { "Closed", "Open" });

				// The indicator's state comes from the HasFlow delegate rather than a stored
				// value.
				flowIndicator = new GateElement("Oxygen flow " + v, ElementCategory.Oxygen, EntityResolver.ToEntityId(x), HasFlow);
			}
		}
	}
}
