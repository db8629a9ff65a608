/*
 * Sets up the cockpit's aural alert sounds. It builds a keyed table of three plain chimes, plus
 * chimes driven by conditions whose delegates point at one shared ChimeConditions object that
 * holds the aircraft and this system. Whether the system counts as active depends on a power
 * source picked once in the constructor. That source is a dedicated breaker object when circuit
 * breakers are modeled, otherwise the battery bus directly.
 */
using System.Collections.Generic;
using ObdeTro;

namespace AircraftSystems
{
	internal partial class AuralWarningSystem : CockpitComponent
	{
		public readonly Dictionary<AuralWarningSystem.ChimeKind, AuralChime> chimesByKind;

		private List<AuralChime> chimes;

		private CockpitComponent powerSource;

		private AircraftModel aircraft;

		internal AutopilotDisconnectChime autopilotDisconnectChime;

		private LandingGearWarning takeoffWarningCutoff;

		public AuralWarningSystem(AircraftModel model) : base("Aural Warning")
		{
			// The table chimes pass false and a null activation condition, unlike the
			// condition-driven chimes below, which pass true and a delegate; callers reach them by
			// ChimeKind.
			chimesByKind = new Dictionary<AuralWarningSystem.ChimeKind, AuralChime>
			{
				{
					AuralWarningSystem.ChimeKind.HighLow,
					new AuralChime("High-Low Chime", "chime.wav", false, null, true, 1)
				},
				{
					AuralWarningSystem.ChimeKind.Low,
					new AuralChime("Low Chime", "signs.wav", false, null, true, 1)
				},
				{
					AuralWarningSystem.ChimeKind.High,
					new AuralChime("High Chime", "chime_high.wav", false, null, true, 1)
				}
			};

			chimes = new List<AuralChime>();
			// Both fields are set here, before any chime delegate is bound to this object.
			ChimeConditions conditions = new ChimeConditions();
			conditions.aircraft = model;
			conditions.owner = this;
			aircraft = conditions.aircraft;

			// With breakers modeled, power comes through the "P6-3 D18" breaker object, which is
			// itself wired to the battery bus; otherwise the battery bus is used directly.
			powerSource = FeatureSwitches.VariantFlags.CircuitBreakersModeled
				? (CockpitComponent)LandingGearWarning.Create(
					"Landing Gear Aural Warn", EntityLookup.Get(GlobalEntityEnum.CB_P6_3_D18_GEAR_AURAL_WARN), 2, "P6-3 D18",
					conditions.aircraft.Electrics.BatteryBus,
					false,
					EntityLookup.Get(GlobalEntityEnum.B_CB_P6_3_D18_GEAR_AURAL_WARN), null)
				: conditions.aircraft.Electrics.BatteryBus;

			takeoffWarningCutoff = FeatureSwitches.VariantFlags.CircuitBreakersModeled
			? new LandingGearWarning("Landing Gear TO Warning Cutoff", EntityLookup.Get(GlobalEntityEnum.CB_P6_3_C18_TAKE_OFF_WARN_CUTOFF), 1, "P6-3 C18", false, EntityLookup.Get(GlobalEntityEnum.B_CB_P6_3_C18_TAKE_OFF_WARN_CUTOFF), null)
			: null;

			new AuralChime("Gear warning", "gear_warning.wav", true, new AuralChime.ActivationCondition(conditions.IsGearWarningActive), true, 1);
			new AuralChime("Takeoff Config", "takeoff_config.wav", true, new AuralChime.ActivationCondition(conditions.IsTakeoffConfigActive), true, 1);
			// The autopilot chime gets the same power source as this system.
			autopilotDisconnectChime = new AutopilotDisconnectChime("Autopilot Disconnect", "autopilot_disconnect.wav", powerSource);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool IsActive()
		{
			// Active state simply follows the chosen power source, so a tripped breaker or a dead
			// battery bus makes the whole system inactive.
			return powerSource.IsActive();
		}

		private sealed partial class ChimeConditions
		{
			public AuralWarningSystem owner;

			public AircraftModel aircraft;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ChimeConditions()
			{
			}
		}

		/// <summary>
		/// Keys for chimesByKind; each value has exactly one entry there.
		/// </summary>
		public enum ChimeKind
		{
			High,
			Low,
			HighLow
		}
	}
}
