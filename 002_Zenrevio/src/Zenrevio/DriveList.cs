/*
 * Models a powered unit with mode, tilt and gain controls that tracks a set of failures and runs a
 * timed self-test driving the shared SolutionContext.managerLength alert. processDemand asks for
 * power, processState does nothing while unpowered, and the fail properties fold power, element
 * failure, fault flags and the link flag into single booleans. Moving the mode switch to 4 starts
 * the test in OnModeChanged; RunTest then steps managerLength through its alerts by wall-clock
 * time, and StopTest resets it. RemoveSymbol and TestSymbol export readings as fixed-order arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreVio
{
	internal sealed class DriveList : CyvoTor.Element
	{
		internal sealed class BuilderAttribute
		{
			/// <summary>
			/// Each instance adds a switch that, on reaching 1, sets the target to this instance's
			/// position. When an indicator entity is given, it also adds an indicator that lights
			/// while the target sits at that position.
			/// </summary>
			public BuilderAttribute(CyvoTor.ISwitch target, string name, ObdeTro.GlobalEntityEnum switchEntity, ObdeTro.GlobalEntityEnum? indicatorEntity, int position)
			{
				SelectorBinding binding = new SelectorBinding();
				binding.target = target;
				binding.position = position;
				new CyvoTor.Switch(name, StubDesigner.DisableDisk(switchEntity),
					BeldaLor.Domain.Misc, binding.OnChange,
					new[] { NetworkConverter.AttachTemplate(19199), NetworkConverter.AttachTemplate(36678) });
				if (indicatorEntity.HasValue)
				{
					new CyvoTor.Indicator(ComponentInfo.DisableDisk(name, NetworkConverter.AttachTemplate(227325)),
						StubDesigner.DisableDisk(indicatorEntity.Value), BeldaLor.Domain.Misc,
						binding.GetIndicatorState);
				}
			}

			private sealed class SelectorBinding
			{
				public CyvoTor.ISwitch target;

				public int position;

				public void OnChange(int oldState, int newState)
				{
					// Acts only on a real change to 1, so a repeated report of 1 does not set the
					// target again.
					if (oldState != newState && newState == 1)
					{
						DirectoryTree.DisableDisk(target)
							.setState(position, false, NetworkConverter.AttachTemplate(232007));
					}
				}

				public CyvoTor.IndicatorState GetIndicatorState()
				{
					if (target.getState() != position)
					{
						return CyvoTor.IndicatorState.OFF;
					}

					return CyvoTor.IndicatorState.BRIGHT;
				}
			}
		}

		private enum faults
		{
			RT,
			ANT,
			CONT,
			ATT,
			WEAK
		}

		private CyvoTor.ISwitch mode;

		private CyvoTor.ISwitch mode2;

		private CyvoTor.ISwitch auto;

		private bool autoTilt;

		private BeldaLor.SimpleCalibrator tiltValue;

		private CyvoTor.AnalogElement tilt;

		private CyvoTor.AnalogElement tilt2;

		private CyvoTor.AnalogElement gain;

		private CyvoTor.AnalogElement gain2;

		public static DriveList instance;

		private CyvoTor.Element powerSource;

		private bool testRunning;

		private bool testEnabled;

		private DateTime testStart;

		private PathTree aircraft;

		private Dictionary<faults, CyvoTor.Failure> failures;

		private bool ZENTENORLink;

		private bool hasFaults
		{
			get
			{
				// With no failure table, the unit counts as fault-free rather than throwing.
				if (failures != null)
				{
					return failures.Values.Any((CyvoTor.Failure failure) => failure.failed);
				}

				return false;
			}
		}

		[CyvoTor.DebugItem]
		public bool wxrFail
		{
			get
			{
				if (!hasFaults && !base.failed)
				{
					return !powerSource.isActive();
				}

				return true;
			}
		}

		[CyvoTor.DebugItem]
		public bool pwsFail
		{
			get
			{
				// The predictive windshear channel fails when any radio altimeter word carries the
				// failure warning flag, or whenever the ZENTENOR link is down.
				if (!base.failed && !wxrFail && ZENTENORLink)
				{
					return PathTree.EditClient.navigation.radioAltimeter.SearchConnection()
						.Any((BeldaLor.Zentenor429.DataStruct word) =>
							word.Flag == BeldaLor.Zentenor429.DataFlags.FW);
				}

				return true;
			}
		}

		[CyvoTor.DebugItem]
		public bool onLine
		{
			get
			{
				if (powerSource.isActive())
				{
					return !hasFaults;
				}

				return false;
			}
		}

		/// <summary>
		/// Manual mode reads the left or right tilt knob. Auto mode returns tiltValue's conversion
		/// of altitude while airborne and a fixed 5.0 on the ground.
		/// </summary>
		private double GetTilt(bool left)
		{
			if (!autoTilt)
			{
				if (!left)
				{
					return tilt2.getValue();
				}

				return tilt.getValue();
			}

			if (!aircraft.onGround)
			{
				return tiltValue.convert(aircraft.altitude);
			}

			return 5.0;
		}

		public double[] RemoveSymbol()
		{
			// Order is mode position, gain, left tilt; tilt2 and gain2 are not part of this array.
			return new double[3] { mode.getState(), gain.getValue(), GetTilt(true) };
		}

		public bool[] TestSymbol()
		{
			// Readers index these thirteen flags by position. Each fault entry reads false when
			// the failure table is null, and the last three alert checks all compare the one
			// shared managerLength value.
			return new bool[13]
			{
				powerSource.isActive(), wxrFail, pwsFail,
				failures != null && failures[faults.RT].failed, failures != null && failures[faults.ANT].failed,
				failures != null && failures[faults.CONT].failed, failures != null && failures[faults.ATT].failed,
				failures != null && failures[faults.WEAK].failed,
				SolutionContext.managerLength == SolutionContext.PWSAlert.caution,
				SolutionContext.managerLength == SolutionContext.PWSAlert.warningTakeoff,
				SolutionContext.managerLength == SolutionContext.PWSAlert.warningApproach, testRunning, autoTilt
			};
		}

		public override void processDemand()
		{
			base.processDemand();
			if (!base.failed)
			{
				powerSource.incDemand(1.75);
			}
		}

		public override void processState()
		{
			if (!powerSource.isActive())
			{
				return;
			}

			// Leaving position 4 ends a running test before RunTest can touch managerLength again.
			if (mode.getState() != 4 && testRunning)
			{
				StopTest();
			}

			if (testRunning)
			{
				RunTest();
			}

			// Outside a test, the link simply follows power; during a test, RunTest sets it.
			if (!testRunning)
			{
				ZENTENORLink = powerSource.isActive();
			}
		}

		private void StopTest()
		{
			// Clears the shared alert too, so ending a test early also removes whatever alert it
			// was showing.
			SolutionContext.managerLength = SolutionContext.PWSAlert.none;
			testRunning = false;
			testStart = DateTime.MinValue;
		}

		private void RunTest()
		{
			// Timeline from testStart, measured with DateTime.Now rather than the tick: 0–3 s the
			// link is down; 3–5 s it is back up and caution is set; 5–9 s nothing changes, so
			// caution stays; 9–10 s the approach warning; 10–12 s the takeoff warning; then stop.
			// Each alert is set only while pwsFail is false, and turning the test off stops it at
			// once.
			if (!testEnabled)
			{
				StopTest();
			}
			else if (DateTime.Now.CompareTo(testStart.AddSeconds(3.0)) < 0)
			{
				// With the link down, pwsFail reads true, so this phase raises no alert.
				ZENTENORLink = false;
			}
			else if (DateTime.Now.CompareTo(testStart.AddSeconds(3.0)) >= 0 &&
			         DateTime.Now.CompareTo(testStart.AddSeconds(5.0)) < 0)
			{
				if (!ZENTENORLink)
				{
					ZENTENORLink = true;
				}

				if (!pwsFail)
				{
					SolutionContext.managerLength = SolutionContext.PWSAlert.caution;
				}
			}
			else if (DateTime.Now.CompareTo(testStart.AddSeconds(5.0)) >= 0 &&
			         DateTime.Now.CompareTo(testStart.AddSeconds(9.0)) < 0)
			{
			}
			else if (DateTime.Now.CompareTo(testStart.AddSeconds(9.0)) >= 0 &&
			         DateTime.Now.CompareTo(testStart.AddSeconds(10.0)) < 0)
			{
				if (!pwsFail)
				{
					SolutionContext.managerLength = SolutionContext.PWSAlert.warningApproach;
				}
			}
			else if (DateTime.Now.CompareTo(testStart.AddSeconds(10.0)) >= 0 &&
			         DateTime.Now.CompareTo(testStart.AddSeconds(12.0)) < 0)
			{
				if (!pwsFail)
				{
					SolutionContext.managerLength = SolutionContext.PWSAlert.warningTakeoff;
				}
			}
			else
			{
				StopTest();
			}
		}

		private void OnModeChanged(int oldState, int newState)
		{
			// A move to 4 while testEnabled is false leaves testRunning unchanged.
			if (oldState != newState && newState == 4 && testEnabled)
			{
				testRunning = true;
				testStart = DateTime.Now;
			}
		}

		private void OnAutoTiltChanged(int oldState, int newState)
		{
			// Toggles only on a change to 1, so the switch works as a push button: two presses
			// bring autoTilt back to its starting value.
			if (newState != oldState && newState == 1)
			{
				autoTilt = !autoTilt;
			}
		}
	}
}
