/*
 * Builds the landing gear system and its gear lever control. The LandingGearSystem constructor
 * creates the autobrake, anti-skid, gear control, gear subsystem and parking brake parts for one
 * aircraft. It also creates a brake input switch whose state changes go to a nested handler object
 * that holds that aircraft. GearControl creates the steering, optional manual extension door and
 * lever switches, three gear legs and a valve, then registers per-phase lever defaults. Its state
 * properties and callbacks call delegates fetched from Module1.Invoke by fixed index, passing the
 * instance.
 */
using System;
using ObdeTro;

namespace ZenreVio.Systems
{
	internal class LandingGearSystem : LabeledItem
	{
		public AntiSkidPanel AntiSkid;
		public AutobrakeController GearStateInput;
		public GearControl DoorStateInput;
		public GearSubsystem GearSwitch;
		public ParkingBrakeSystem ParkingBrake;
		public LandingGearSystem(Aircraft aircraft)
			: base("LandingGear" )
		{
			// The handler object is built first and given the aircraft. The brake switch callback
			// reaches the aircraft only through this object's Owner.
			LandingGearHandlers handlers = new LandingGearHandlers();
			handlers.Owner = aircraft;
			GearStateInput = new AutobrakeController(handlers.Owner);
			AntiSkid = new AntiSkidPanel(handlers.Owner);
			DoorStateInput = new GearControl(handlers.Owner);
			// The gear subsystem variant comes from a feature flag, so its behaviour depends on
			// aircraft options at construction time.
			GearSwitch = new GearSubsystem(handlers.Owner, AircraftOptions.FeatureFlags.GearSwitchVariant);
			ParkingBrake = new ParkingBrakeSystem(handlers.Owner);
			// The switch is not stored in a field. Its only link back here is the OnBrakeInput
			// callback, and its labels are listed in the order Off, On.
			new MultiStateSwitch("Brake Input", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_BRAKE), SwitchSource.Default, new MultiStateSwitch.StateChangedHandler(handlers.OnBrakeInput), "Off", "On");
		}

		private sealed class LandingGearHandlers
		{
			public Aircraft Owner;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public LandingGearHandlers()
			{
			}

			/// <summary>
			/// Called by the brake switch with the new and previous state. It forwards both, with
			/// this handler, to the delegate at index 1731.
			/// </summary>
			internal void OnBrakeInput(int state, int previousState)
			{
				try
				{
					((TwoIntHandler)Module1.Invoke.Invoke(1731))(this, state, previousState);
				}
				catch
				{
					throw;
				}
			}
			private new delegate void TwoIntHandler(LandingGearHandlers target, int first, int second);
		}
	}
	internal class GearControl : Element
	{
		public MultiStateSwitch GearLever;
		private bool stateLatched;
		private HydraulicsSystem hydraulics;
		private bool commandPending;
		private Aircraft aircraft;

		public MultiStateSwitch NoseWheelSteering;
		private MultiStateSwitch manualExtensionDoor;
		private LandingGearValve gearValve;
		private GearLeg[] gearLegs;
		internal bool IsDown { get { try { return ((IsUpGetter)Module1.Invoke.Invoke(1732))(this); } catch { throw; } } }

		public GearControl(Aircraft owner)
			: base("Gear")
		{
			aircraft = owner;
			hydraulics = owner.AutoPilotState;
			NoseWheelSteering = new MultiStateSwitch("Nose wheel steering", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_NOSEWHEEL_STEERING), SwitchSource.Default, "Normal", "Alternate");
			// The door switch exists only when the feature flag is set. Without it,
			// manualExtensionDoor stays null and OnManualDoorChanged is never bound.
			if (AircraftOptions.FeatureFlags.HasManualExtensionDoor)
			{
				manualExtensionDoor = new MultiStateSwitch("Manual landing gear extension door", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_GEAR_MANUAL_EXTENSION_DOOR), SwitchSource.Default, new MultiStateSwitch.StateChangedHandler(OnManualDoorChanged), "Closed", "Open");
			}
			// The lever labels are given in the order Off, Down, Up. Changes go to
			// OnGearLeverChanged with the new and previous state.
			GearLever = new MultiStateSwitch("Gear", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_GEAR), SwitchSource.Default, new MultiStateSwitch.StateChangedHandler(OnGearLeverChanged), "Off", "Down", "Up");
			// Three legs are created with indices 0, 1 and 2, each tied to the same aircraft.
			gearLegs = new GearLeg[] { new GearLeg(owner, 0), new GearLeg(owner, 1), new GearLeg(owner, 2) };
			gearValve = new LandingGearValve(owner);
			// These calls must follow the creation of GearLever, or a null switch would be
			// registered. ApuStarted and Ready map to 0, and ColdAndDark maps to 1.
			IndicatorBus.RegisterPhaseDefault(AircraftPhase.ApuStarted, GearLever, 0);
			IndicatorBus.RegisterPhaseDefault(AircraftPhase.ColdAndDark, GearLever, 1);
			IndicatorBus.RegisterPhaseDefault(AircraftPhase.Ready, GearLever, 0);
		}

		public bool IsUp { get { try { return ((IsDownGetter)Module1.Invoke.Invoke(1733))(this); } catch { throw; } } }
		public bool IsLocked { get { try { return ((IsLockedGetter)Module1.Invoke.Invoke(1734))(this); } catch { throw; } } }
		public bool IsMoving { get { try { return ((IsMovingGetter)Module1.Invoke.Invoke(1735))(this); } catch { throw; } } }

		/// <summary>
		/// Overrides the base close hook and passes this control to the delegate at index 1736.
		/// Exceptions are rethrown unchanged.
		/// </summary>
		public override void OnClose()
		{
			try
			{
				((UpdateHandler)Module1.Invoke.Invoke(1736))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Bound only when the manual extension door switch exists. It forwards the new and
		/// previous door state to the delegate at index 1737.
		/// </summary>
		private void OnManualDoorChanged(int state, int previousState)
		{
			try
			{
				((DoorCommandHandler)Module1.Invoke.Invoke(1737))(this, state, previousState);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Fired on each lever change. It forwards the new and previous lever state to the delegate
		/// at index 1738.
		/// </summary>
		private void OnGearLeverChanged(int state, int previousState)
		{
			try
			{
				((GearCommandHandler)Module1.Invoke.Invoke(1738))(this, state, previousState);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// These values are what GearLeverActions passes to GearLeg.SetLeverPosition.
		/// </summary>
		internal enum GearLeverPosition
		{
			Off = 0,
			Up = 1,
			Down = 2
		}
		/// <summary>
		/// Holds one shared Instance whose methods each act on a single GearLeg, so each matches
		/// the Action&lt;GearLeg&gt; or Func&lt;GearLeg, bool&gt; shape of the static fields.
		/// </summary>
		[Serializable]
		private sealed class GearLeverActions
		{
			public static readonly GearLeverActions Instance = new GearLeverActions();
			public static Action<GearLeg> ResetAction;
			public static Action<GearLeg> SetOffAction;
			public static Action<GearLeg> SetDownAction;
			public static Action<GearLeg> SetUpAction;
			public static Func<GearLeg, bool> IsLeverDownPredicate;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public GearLeverActions()
			{
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ResetItem(GearLeg gear)
			{
				// Asks the leg to recompute its state without changing the lever position.
				gear.RefreshState();
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetOff(GearLeg gear)
			{
				gear.SetLeverPosition(GearLeverPosition.Off);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetDown(GearLeg gear)
			{
				gear.SetLeverPosition(GearLeverPosition.Down);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetUp(GearLeg gear)
			{
				gear.SetLeverPosition(GearLeverPosition.Up);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool ReadIsDown(GearLeg gear)
			{
				// Returns the leg's IsUpLocked flag as the predicate result.
				return gear.IsUpLocked;
			}
		}
		/// <summary>
		/// Each delegate type matches the signature of the member that casts to it. A delegate at a
		/// given index of another type makes that cast throw.
		/// </summary>
		private new delegate bool IsUpGetter(GearControl target);
		private new delegate bool IsDownGetter(GearControl target);
		private new delegate bool IsLockedGetter(GearControl target);
		private new delegate bool IsMovingGetter(GearControl target);
		private new delegate void UpdateHandler(GearControl target);
		private new delegate void DoorCommandHandler(GearControl target, int first, int second);
		private new delegate void GearCommandHandler(GearControl target, int first, int second);
	}
}
