/*
 * Models the landing gear, antiskid and autobrake elements of the aircraft, each a CyvoTor element
 * that overrides processState or supplies indicator callbacks to the indicators built in its
 * constructor. The gear element keeps its own up/down belief, simulatorUp, and passes a handle
 * move on through ListPartition only when the needed hydraulic system is pressurized. Otherwise it
 * latches redState, which keeps every transit light lit. The autobrake element writes a brake
 * command through IncreaseGroup, either as a fixed RTO value or from a proportional loop, and
 * disarms itself on the conditions it checks. Listener classes react to switch changes with
 * further command writes.
 */
using System;

namespace ZenreVio
{
	internal sealed class LandingGearSystem : CyvoTor.Subsystem
	{
		PathTree aircraft;

		#region failure
		public EmulatorFactory antiSkid;
		#endregion failure
		#region switches
		public ComponentEditor autobrake;

		#endregion switches
		#region indicator lights
		public BitmapType gear;

		#endregion indicator lights
		public AssistantSet pseu;

		/// <summary>
		/// Carries aircraft and owner so OnStateChanged can reach the autobrake; both must be set
		/// before it is called.
		/// </summary>
		private sealed class SwitchStateListener
		{
			public PathTree aircraft;
			public LandingGearSystem owner;

			public SwitchStateListener()
			{
			}

			/// <summary>
			/// Ignores notifications where the state did not change, so repeated notifications
			/// write no command.
			/// </summary>
			internal void OnStateChanged(int oldState, int newState)
			{
				if (oldState != newState)
				{
					if (newState == 1)
					{
						if (!this.owner.autobrake.isDisarmed)
						{
							this.owner.autobrake.PublishImage();
						}
					}
					// Position 1 commands 100 and every other position commands 0; written after
					// the disarm, whose release would otherwise zero the full brake command.
					this.aircraft.IncreaseGroup(newState == 1 ? 100 : 0);
				}
			}
		}

		#region subsystems
		/// <summary>
		/// Gear handle and lights: three green lights, three repeated green lights and three
		/// transit lights, one per gear index 0 to 2, whose callbacks index gearLockFailures and
		/// resetFailures by that same index.
		/// </summary>
		internal sealed class BitmapType : CyvoTor.Element
		{
			public CyvoTor.Switch gearSwitch;
			/// <summary>
			/// Gear position this element last accepted, true meaning up; it is compared with the
			/// handle every cycle to detect a commanded change.
			/// </summary>
			bool simulatorUp;
			PageService hydraulics;
			/// <summary>
			/// Set when the handle asks for a move the hydraulics cannot power; while set,
			/// IncreaseLine returns true for every index.
			/// </summary>
			bool redState;
			PathTree aircraft;
			public bool gearDownLocked
			{
				get
				{
					// Reads the static PathTree.EditClient rather than the aircraft field; true
					// only when the gear is down and none of the three lock failures is active.
					if (PathTree.EditClient.gearDown)
					{
						return !System.Linq.Enumerable.Any(gearLockFailures, (failure) => failure.failed);
					}
					return false;
				}
			}
			public bool gearHandleDown
			{
				get
				{
					return gearSwitch.getState() == 1;
				}
			}
			public bool gearHandleUp
			{
				get
				{
					return gearSwitch.getState() == 2;
				}
			}
			#region failures
			CyvoTor.Failure[] gearLockFailures;

			#endregion failures
			/// <summary>
			/// Per-gear reset state for gearLockFailures: null at first, false once the gear is
			/// down, true once a failure is active with the gear down.
			/// </summary>
			System.Nullable<bool>[] resetFailures;

			public BitmapType(PathTree aircraft)
				: base("translator")
			{
				this.aircraft = aircraft;
				var electrical = aircraft.electrical;
				hydraulics = aircraft.hydraulics;
				// Position 1 is read as handle down and position 2 as handle up by the properties
				// above.
				this.gearSwitch = new CyvoTor.Switch("translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)42), BeldaLor.Domain.MIP, new string[] { "translator", "translator", "translator" });
				// The first three lights use colour value 2, master dim sector 4 and a
				// press-to-test input; the next three have no dim sector; the last three use
				// sector 1 and colour value 3.
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1), BeldaLor.Domain.MIP, electrical.masterDimSectors[4], new CyvoTor.Indicator.calculateState(this.GreenLight0State), (BeldaLor.IndicatorColor)2).addPressToTest(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1522), false);
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)3), BeldaLor.Domain.MIP, electrical.masterDimSectors[4], new CyvoTor.Indicator.calculateState(this.GreenLight1State), (BeldaLor.IndicatorColor)2).addPressToTest(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1521), false);
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)2), BeldaLor.Domain.MIP, electrical.masterDimSectors[4], new CyvoTor.Indicator.calculateState(this.GreenLight2State), (BeldaLor.IndicatorColor)2).addPressToTest(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1519), false);
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)717), BeldaLor.Domain.MIP, new CyvoTor.Indicator.calculateState(this.SecondGreenLight0State), (BeldaLor.IndicatorColor)2);
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)718), BeldaLor.Domain.MIP, new CyvoTor.Indicator.calculateState(this.SecondGreenLight1State), (BeldaLor.IndicatorColor)2);
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)719), BeldaLor.Domain.MIP, new CyvoTor.Indicator.calculateState(this.SecondGreenLight2State), (BeldaLor.IndicatorColor)2);
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)4), BeldaLor.Domain.MIP, electrical.masterDimSectors[1], new CyvoTor.Indicator.calculateState(this.TransitLight0State), (BeldaLor.IndicatorColor)3).addPressToTest(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1523), false);
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)6), BeldaLor.Domain.MIP, electrical.masterDimSectors[1], new CyvoTor.Indicator.calculateState(this.TransitLight1State), (BeldaLor.IndicatorColor)3).addPressToTest(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1520), false);
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)5), BeldaLor.Domain.MIP, electrical.masterDimSectors[1], new CyvoTor.Indicator.calculateState(this.TransitLight2State), (BeldaLor.IndicatorColor)3).addPressToTest(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1524), false);
				// One lock failure per gear index; the order must match indices 0, 1 and 2 used by
				// NavigateSolution and IncreaseLine.
				gearLockFailures = new CyvoTor.Failure[]
				{
					new CyvoTor.Failure("translator", null, new CyvoTor.ATA(new short[] { 32 }), "translator", "translator", "translator", new CyvoTor.FailGroupEnum[1]),
					new CyvoTor.Failure("translator", null, new CyvoTor.ATA(new short[] { 32 }), "translator", "translator", "translator", new CyvoTor.FailGroupEnum[1]),
					new CyvoTor.Failure("translator", null, new CyvoTor.ATA(new short[] { 32 }), "translator", "translator", "translator", new CyvoTor.FailGroupEnum[1])
				};
				resetFailures = new System.Nullable<bool>[3];

				// Quickstart options 2 and 1 put the handle at position 0, and option 0 puts it at
				// position 1.
				CyvoTor.Quickstart.bind((CyvoTor.Quickstart.QuickStartOptionEnum)2, this.gearSwitch, 0);
				CyvoTor.Quickstart.bind((CyvoTor.Quickstart.QuickStartOptionEnum)0, this.gearSwitch, 1);
				CyvoTor.Quickstart.bind((CyvoTor.Quickstart.QuickStartOptionEnum)1, this.gearSwitch, 0);
			}
			/// <summary>
			/// Returns true when redState is set, when SortView reports the index, when the gear is
			/// down with that lock failed, or when radio altitude is at most 800 with the gear not
			/// down and no Print value above zero. Otherwise it is true only when the gear is down
			/// and locked while the handle is not at 1; for example, down and locked with the
			/// handle at 2 gives true.
			/// </summary>
			public bool IncreaseLine(int parentVersion)
			{
				if (!redState)
				{
					if (!aircraft.SortView(parentVersion))
					{
						if (!aircraft.gearDown || !gearLockFailures[parentVersion].failed)
						{
							if (!(aircraft.getRadioAlt <= 800d) || (aircraft.gearDown || System.Linq.Enumerable.Any(aircraft.Print(), (value) => value > 0)))
							{
								if (gearDownLocked)
								{
									return !gearHandleDown;
								}
								return false;
							}
							return true;
						}
					}
				}
				return true;
			}

			/// <summary>
			/// Green light logic: RegisterLine must report the index and that index's lock failure
			/// must be inactive.
			/// </summary>
			public bool NavigateSolution(int parentVersion)
			{
				if (aircraft.RegisterLine(parentVersion))
				{
					return !gearLockFailures[parentVersion].failed;
				}
				return false;
			}
			/// <summary>
			/// A handle at 1 while simulatorUp, or at 2 while not, is a commanded move. Retraction
			/// needs system A or B pressure and extension needs system A. With pressure the move is
			/// passed on through ListPartition; without it redState latches. Every other case
			/// resyncs simulatorUp from the aircraft and clears redState.
			/// </summary>
			public override void processState()
			{
				var position = gearSwitch.getState();
				var anyPressure = hydraulics.pressurizedA || hydraulics.pressurizedB;
				var systemAPressure = hydraulics.pressurizedA;
				if (position == 1 && simulatorUp || position == 2 && !simulatorUp)
				{
					var up = position == 2;
					if (up ? anyPressure : systemAPressure)
					{
						simulatorUp = up;
						aircraft.ListPartition(simulatorUp);
					}
					else
					{
						redState = true;
					}
				}
				else
				{
					simulatorUp = !aircraft.gearDown;
					redState = false;
				}
				// If the gear is down anyway while the handle is at 1, simulatorUp becomes false,
				// so the next cycle sees agreement and the else branch clears redState.
				if (redState)
				{
					if (aircraft.gearDown && position == 1)
					{
						simulatorUp = !aircraft.gearDown;
					}
				}

				// Trace for one index: with the gear down and no failure, null becomes false; a
				// failure with the gear down turns false into true; the first later cycle with the
				// gear not down calls ServerService.DisableDisk on the entry and removes the
				// failure. The continue statements allow one step per index per cycle.
				for (int i = 0; i < 3; i++)
				{
					if (this.gearLockFailures[i].failed && this.resetFailures[i] == true)
					{
						if (!aircraft.gearDown)
						{
							ServerService.DisableDisk(ref resetFailures[i]);
							this.gearLockFailures[i].removeAllActive();
							continue;
						}
					}
					if (this.gearLockFailures[i].failed && this.resetFailures[i] == false)
					{
						if (aircraft.gearDown)
						{
							this.resetFailures[i] = new bool?(true);
							continue;
						}
					}
					if (this.resetFailures[i] == null)
					{
						if (this.aircraft.gearDown)
						{
							this.resetFailures[i] = new bool?(false);
						}
					}
				}
			}

			#region indicator light functions

			/// <summary>
			/// The three green callbacks differ only in index: state 2 when NavigateSolution holds,
			/// otherwise 0.
			/// </summary>
			private CyvoTor.IndicatorState GreenLight0State()
			{
				if (!NavigateSolution(0))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			private CyvoTor.IndicatorState GreenLight1State()
			{
				if (!NavigateSolution(1))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			private CyvoTor.IndicatorState GreenLight2State()
			{
				if (!NavigateSolution(2))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			/// <summary>
			/// This second set uses the same indices and logic as the first, so both sets always
			/// show the same state.
			/// </summary>
			private CyvoTor.IndicatorState SecondGreenLight0State()
			{
				if (!NavigateSolution(0))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			private CyvoTor.IndicatorState SecondGreenLight1State()
			{
				if (!NavigateSolution(1))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			private CyvoTor.IndicatorState SecondGreenLight2State()
			{
				if (!NavigateSolution(2))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			/// <summary>
			/// Each transit callback returns state 2 whenever IncreaseLine returns true for its
			/// index.
			/// </summary>
			private CyvoTor.IndicatorState TransitLight0State()
			{
				if (!IncreaseLine(0))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			private CyvoTor.IndicatorState TransitLight1State()
			{
				if (!IncreaseLine(1))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			private CyvoTor.IndicatorState TransitLight2State()
			{
				if (!IncreaseLine(2))
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}
			#endregion indicator light functions
		}

		/// <summary>
		/// Antiskid inoperative light; the failure exists only if DiskSet.instance.rd is true at
		/// construction, so otherwise the light stays at state 0.
		/// </summary>
		internal sealed class EmulatorFactory : CyvoTor.Element
		{
			private PathTree aircraft;
			public CyvoTor.Failure antiSkidInop;

			public EmulatorFactory(PathTree aircraft) : base("translator")
			{
				this.aircraft = aircraft;
				new CyvoTor.Indicator("translator", "translator", StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)407), BeldaLor.Domain.MIP, aircraft.electrical.masterDimSectors[4], new CyvoTor.Indicator.calculateState(this.AntiSkidInopLightState)).addPressToTest(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)1518), false);
				if (DiskSet.instance.rd)
				{
					this.antiSkidInop = new CyvoTor.Failure("translator", null, new CyvoTor.ATA(new short[] { 32 }), "translator", "translator", "translator", new CyvoTor.FailGroupEnum[0]);
				}
			}
			private CyvoTor.IndicatorState AntiSkidInopLightState()
			{
				// The object cast makes this a reference null test, bypassing any == operator
				// Failure may define.
				if ((object)antiSkidInop == null || !antiSkidInop.failed)
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}
		}

		#endregion subsystems
		/// <summary>
		/// Autobrake selector: position 0 is off, position 1 drives the RTO path, and positions 2
		/// onwards index decelTarget at state minus 2. disarm latches until the selector returns to
		/// 0 or the aircraft leaves the ground.
		/// </summary>
		internal sealed class ComponentEditor : CyvoTor.Element
		{
			PathTree aircraft;
			CyvoTor.Switch selector;
			/// <summary>
			/// DateTime.MinValue means no timer; any other value is the time until which the disarm
			/// light is held at state 2.
			/// </summary>
			DateTime RTOGroundTimer;
			internal bool RTOActive;
			bool disarm;

			public bool isDisarmed
			{
				get
				{
					return disarm;
				}
			}
			/// <summary>
			/// False at position 0 or when disarmed; at position 1, true only above 40 knots ground
			/// speed; at any other position, true.
			/// </summary>
			public bool disableAxis
			{
				get
				{
					var state = selector.getState();
					if (state == 0 || disarm)
					{
						return false;
					}
					if (state == 1)
					{
						return aircraft.groundSpeedKTS > 40f;
					}
					return true;
				}
			}

			double[] decelTarget;

			/// <summary>
			/// Disarms and writes a zero command; called wherever the autobrake releases the
			/// brakes.
			/// </summary>
			public void PublishImage()
			{
				disarm = true;
				aircraft.IncreaseGroup(0);
			}

			public override void processState()
			{
				var state = selector.getState();
				if (state == 0 || !aircraft.onGround)
				{
					disarm = false;
					RTOActive = false;
					return;
				}

				// The 100 command is written only on cycles after RTOActive is set, because this
				// check runs before the activation below.
				if (state == 1)
				{
					if (RTOActive && !disarm)
					{
						aircraft.IncreaseGroup(100);
					}
					if (aircraft.onGround)
					{
						// When ViewToolbar is true above 40 knots, this path disarms without the
						// zero command that PublishImage writes.
						if (aircraft.groundSpeedKTS > 40f && !disarm)
						{
							if (aircraft.ViewToolbar())
							{
								disarm = true;
								return;
							}
						}
					}
					if (aircraft.onGround)
					{
						// Triggers once above 90 knots when the first two Print values are both
						// under 10; RTOActive blocks repeats until position 0 or leaving the
						// ground resets it.
						if (aircraft.groundSpeedKTS > 90f && !disarm)
						{
							var propertyValuesPercent = aircraft.Print();
							if (propertyValuesPercent[0] < 10 && propertyValuesPercent[1] < 10 && !RTOActive)
							{
								RTOActive = true;
								ActivatorList.QuoteImage.LoadPath();
								aircraft.misc.speedBrake.controller.triggerRTO();
							}
						}
					}
					return;
				}
				if (!disarm)
				{
					var propertyValuesPercent = aircraft.Print();

					// Except in nav mode value 6, a first or second Print value above 10 disarms
					// the autobrake.
					if (aircraft.navigation.fms.flightModes[0] != (ObdeTro.NavModeEnum)6)
					{
						if (propertyValuesPercent[0] > 10f || propertyValuesPercent[1] > 10f)
						{
							PublishImage();
							BeldaLor.Log.log("translator", "translator", false);
							return;
						}
					}
					if (aircraft.ViewToolbar())
					{
						PublishImage();
						BeldaLor.Log.log("translator", "translator", false);
						return;
					}
					// Proportional step: the command moves by five times the gap between
					// CloneToolbox and the negated target. Example: decelTarget[0] of 3,
					// CloneToolbox of -2 and CopyServer(0) of 98 give deltaError 1 and value 103,
					// which is clamped to 100.
					var brakes = aircraft.CloneToolbox();
					var target = -decelTarget[state - 2];
					var deltaError = brakes - target;
					var value = aircraft.CopyServer(0);
					value += deltaError * 5f;
					if (value < 0.0f) value = 0.0f;
					else if (value > 100.0f) value = 100.0f;
					// Math.Round rounds midpoints to even by default, so 42.5 becomes 42.
					aircraft.IncreaseGroup((int)Math.Round(value));
				}
			}

			/// <summary>
			/// Reads the static PathTree.EditClient; true only in the air with the selector at 1.
			/// </summary>
			private bool RtoSelectedInAir()
			{
				if (!PathTree.EditClient.onGround)
				{
					return selector.getState() == 1;
				}
				return false;
			}

			/// <summary>
			/// An expired timer is reset to MinValue first; while the timer is pending, the light
			/// shows state 2 regardless of disarm.
			/// </summary>
			private CyvoTor.IndicatorState DisarmLightState()
			{
				if (!(RTOGroundTimer == DateTime.MinValue))
				{
					if (DateTime.Now.CompareTo(RTOGroundTimer) > 0)
					{
						RTOGroundTimer = DateTime.MinValue;
					}
				}
				if (!(RTOGroundTimer == DateTime.MinValue))
				{
					return (CyvoTor.IndicatorState)2;
				}
				if (!disarm)
				{
					return (CyvoTor.IndicatorState)0;
				}
				return (CyvoTor.IndicatorState)2;
			}

			/// <summary>
			/// Carries aircraft and editor for OnStateChanged; both must be set before it is
			/// called.
			/// </summary>
			private sealed class SelectorStateListener
			{
				public PathTree aircraft;
				public LandingGearSystem.ComponentEditor editor;

				public SelectorStateListener()
				{
				}

				internal void OnStateChanged(int oldState, int newState)
				{
					// Positions 0 and 1 write a zero command on every notification, even when the
					// state is unchanged.
					if (newState < 2)
					{
						this.aircraft.IncreaseGroup(0);
					}
					// Entering position 1 on the ground holds the disarm light at state 2 for two
					// seconds.
					if (oldState != 1 && newState == 1)
					{
						if (this.aircraft.onGround)
						{
							this.editor.RTOGroundTimer = DateTime.Now.AddSeconds(2d);
						}
					}
				}
			}
		}
	}
}
