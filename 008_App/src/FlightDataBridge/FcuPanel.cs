/*
 * Holds the state of an autopilot flight control panel: mode flags, knob and display values, speed
 * bugs, two EFIS sub-panels and button and selector light maps. Almost every event accessor,
 * property and command passes this panel, plus any arguments, to a routine fetched at run time
 * from Module1.Invoke.Invoke by a fixed integer index. The result is cast to one of the private
 * delegate types declared at the end of the class. A few accessors read or write fields directly
 * instead, so the getter and setter of one property can take different paths. The constructor must
 * run first: it stores the callback that IsSimulatorReady reads and presets the EFIS selectors.
 */
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
	/// <summary>
	/// Each dispatched member follows the same pattern: it fetches a routine by its index, casts it
	/// to a delegate type and calls it. If the fetched object is not of that delegate type, the
	/// cast throws InvalidCastException when the member is used, not when the class loads.
	/// </summary>
	internal class FcuPanel
	{
		/// <summary>
		/// Custom add and remove accessors mean the compiler creates no backing field for this
		/// event. Subscribing goes to routine 163 and unsubscribing to routine 164, each given this
		/// panel and the handler, so whether a handler is ever invoked depends on what those
		/// routines record.
		/// </summary>
		public event FcuPanel.AutopilotKeyHandler AutopilotKeyChanged
		{
			add
			{
				try
				{
					((FcuPanel.AddAutopilotKeyHandler)(Module1.Invoke.Invoke(163)))(this, value);
				}
				catch
				{
					// A bare throw rethrows the caught exception unchanged with its original stack
					// trace. The catch adds no handling, so callers see the dispatched routine's
					// failure directly; the same holds for every identical catch in this class.
					throw;
				}
			}
			remove
			{
				try
				{
					((FcuPanel.RemoveAutopilotKeyHandler)(Module1.Invoke.Invoke(164)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Handlers receive the selector and its new integer value. Adding goes to routine 165 and
		/// removing to 166, so removing a handler that was never added is up to routine 166.
		/// </summary>
		public event FcuPanel.DisplayValueHandler DisplayValueChanged
		{
			add
			{
				try
				{
					((FcuPanel.AddDisplayValueHandler)(Module1.Invoke.Invoke(165)))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((FcuPanel.RemoveDisplayValueHandler)(Module1.Invoke.Invoke(166)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Handlers receive the selector, the inhibit flag and a value, in that order. Subscription
		/// uses routines 167 and 168.
		/// </summary>
		public event FcuPanel.DisplayInhibitHandler DisplayInhibitChanged
		{
			add
			{
				try
				{
					((FcuPanel.AddDisplayInhibitHandler)(Module1.Invoke.Invoke(167)))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((FcuPanel.RemoveDisplayInhibitHandler)(Module1.Invoke.Invoke(168)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Subscription for this single-flag event uses routines 169 and 170.
		/// </summary>
		public event FcuPanel.ArmStatusHandler ArmStatusChanged
		{
			add
			{
				try
				{
					((FcuPanel.AddArmStatusHandler)(Module1.Invoke.Invoke(169)))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((FcuPanel.RemoveArmStatusHandler)(Module1.Invoke.Invoke(170)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Subscription uses routines 171 and 172; handlers get one bool.
		/// </summary>
		public event FcuPanel.ToggleStatusHandler ToggleStatusChanged
		{
			add
			{
				try
				{
					((FcuPanel.AddToggleStatusHandler)(Module1.Invoke.Invoke(171)))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((FcuPanel.RemoveToggleStatusHandler)(Module1.Invoke.Invoke(172)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Subscription uses routines 173 and 174; handlers get one bool.
		/// </summary>
		public event FcuPanel.EngageStatusHandler EngageStatusChanged
		{
			add
			{
				try
				{
					((FcuPanel.AddEngageStatusHandler)(Module1.Invoke.Invoke(173)))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((FcuPanel.RemoveEngageStatusHandler)(Module1.Invoke.Invoke(174)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Handlers receive two separate warning flags. Subscription uses routines 175 and 176.
		/// </summary>
		public event FcuPanel.WarningHandler WarningChanged
		{
			add
			{
				try
				{
					((FcuPanel.AddWarningHandler)(Module1.Invoke.Invoke(175)))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((FcuPanel.RemoveWarningHandler)(Module1.Invoke.Invoke(176)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Returns whichever EFIS instance routine 177 yields. This getter is evaluated again on
		/// every read, including each read of BaroPressureMillibar.
		/// </summary>
		internal EFIS EfisPanel
		{
			get
			{
				try
				{
					return ((FcuPanel.GetEfisPanel)(Module1.Invoke.Invoke(177)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public double BaroPressureMillibar
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Fetches EfisPanel on each call and then asks it for its effective QNH. If
				// EfisPanel returns null, this line throws NullReferenceException.
				return EfisPanel.effectiveQNHMillibar();
			}
		}

		/// <summary>
		/// The getter hands out the speedBugs array reference itself, so callers can change its
		/// elements without going through the setter. The setter passes the new array to routine
		/// 178, so whether speedBugs is replaced depends on that routine.
		/// </summary>
		internal float[] SpeedBugs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return speedBugs;
			}
			set
			{
				try
				{
					((FcuPanel.SetSpeedBugs)(Module1.Invoke.Invoke(178)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Reads the public field FcuSpeedMode directly, while writes go to routine 179. Code that
		/// assigns the field directly skips whatever routine 179 does.
		/// </summary>
		internal NavLegBase FcuSpeedModeState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FcuSpeedMode;
			}
			set
			{
				try
				{
					((FcuPanel.SetFcuSpeedMode)(Module1.Invoke.Invoke(179)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Same split as FcuSpeedModeState: the getter returns the FcuVerticalMode field, and the
		/// setter calls routine 180.
		/// </summary>
		internal NavLegBase FcuVerticalModeState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FcuVerticalMode;
			}
			set
			{
				try
				{
					((FcuPanel.SetFcuVerticalMode)(Module1.Invoke.Invoke(180)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The setter uses routine 181. ApplyAltitudeMode reaches a different routine, 259, with
		/// the same kind of argument, so the two entry points are not interchangeable unless those
		/// routines agree.
		/// </summary>
		internal NavLegBase FcuAltitudeModeState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FcuAltitudeMode;
			}
			set
			{
				try
				{
					((FcuPanel.SetFcuAltitudeMode2)(Module1.Invoke.Invoke(181)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The getter returns the FcuHeadingMode field; the setter calls routine 182.
		/// </summary>
		internal NavLegBase FcuHeadingModeState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FcuHeadingMode;
			}
			set
			{
				try
				{
					((FcuPanel.SetFcuHeadingMode)(Module1.Invoke.Invoke(182)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Nothing is cached here; routine 183 is fetched and run on every read, as are all the
		/// bool getters that follow.
		/// </summary>
		public bool IsHeadingSelected
		{
			get
			{
				try
				{
					return ((FcuPanel.IsHeadingSelected2)(Module1.Invoke.Invoke(183)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public bool IsAltitudeHold
		{
			get
			{
				try
				{
					return ((FcuPanel.IsAltitudeHold2)(Module1.Invoke.Invoke(184)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public bool IsSpeedManagedMode
		{
			get
			{
				try
				{
					return ((FcuPanel.IsSpeedManagedMode2)(Module1.Invoke.Invoke(185)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Returns the integer produced by routine 186; no range is enforced here.
		/// </summary>
		public int SelectedSpeedDigits
		{
			get
			{
				try
				{
					return ((FcuPanel.GetSelectedSpeedDigits)(Module1.Invoke.Invoke(186)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public bool IsApproachActive
		{
			get
			{
				try
				{
					return ((FcuPanel.IsApproachActiveState)(Module1.Invoke.Invoke(187)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsVorLocSelected
		{
			get
			{
				try
				{
					return ((FcuPanel.IsVorLocSelected2)(Module1.Invoke.Invoke(188)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool AltitudeHoldEngaged
		{
			get
			{
				try
				{
					return ((FcuPanel.IsAltitudeHoldState)(Module1.Invoke.Invoke(189)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The getter asks routine 190, but the setter only stores flightDirector1. A value written
		/// here therefore reads back as written only if routine 190 derives its result from that
		/// field.
		/// </summary>
		internal bool FlightDirector1Enabled
		{
			get
			{
				try
				{
					return ((FcuPanel.IsFlightDirector1On)(Module1.Invoke.Invoke(190)))(this);
				}
				catch
				{
					throw;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				flightDirector1 = value;
			}
		}

		/// <summary>
		/// The same asymmetry as FlightDirector1Enabled: the getter uses routine 191, and the
		/// setter writes flightDirector2 directly.
		/// </summary>
		internal bool IsFlightDirector2On
		{
			get
			{
				try
				{
					return ((FcuPanel.IsFlightDirector2On2)(Module1.Invoke.Invoke(191)))(this);
				}
				catch
				{
					throw;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				flightDirector2 = value;
			}
		}

		internal bool IsAutoThrottleArmed
		{
			get
			{
				try
				{
					return ((FcuPanel.IsAutoThrottleArmed2)(Module1.Invoke.Invoke(192)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsLvlChangeActive
		{
			get
			{
				try
				{
					return ((FcuPanel.IsLvlChangeActive2)(Module1.Invoke.Invoke(193)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The reverse split: the getter returns the commandMode field, and the setter goes through
		/// routine 194.
		/// </summary>
		internal bool IsCommandMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return commandMode;
			}
			set
			{
				try
				{
					((FcuPanel.SetCommandMode)(Module1.Invoke.Invoke(194)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsNavArmed
		{
			get
			{
				try
				{
					return ((FcuPanel.IsNavArmedState)(Module1.Invoke.Invoke(195)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Private; only members of this class can ask routine 196 for this flag.
		/// </summary>
		private bool IsTrackingHeading
		{
			get
			{
				try
				{
					return ((FcuPanel.IsTrackingHeading2)(Module1.Invoke.Invoke(196)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsMachDisplayed
		{
			get
			{
				try
				{
					return ((FcuPanel.IsMachDisplayed2)(Module1.Invoke.Invoke(197)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsSpeedInterventionActive
		{
			get
			{
				try
				{
					return ((FcuPanel.IsSpeedInterventionActive2)(Module1.Invoke.Invoke(198)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The delegate type only fixes the signature (panel in, bool out). The routine that runs
		/// is the one returned for index 199, and the properties below follow the same rule with
		/// their own indexes.
		/// </summary>
		internal bool IsAltitudeInterventionActive
		{
			get
			{
				try
				{
					return ((FcuPanel.IsApproachActive2)(Module1.Invoke.Invoke(199)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsBaroInHpa
		{
			get
			{
				try
				{
					return ((FcuPanel.IsLocArmed)(Module1.Invoke.Invoke(200)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsMetricAltitude
		{
			get
			{
				try
				{
					return ((FcuPanel.IsNavArmed2)(Module1.Invoke.Invoke(201)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsSelectedHeadingDisplayed
		{
			get
			{
				try
				{
					return ((FcuPanel.IsSpeedManaged)(Module1.Invoke.Invoke(202)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsVnavEngaged
		{
			get
			{
				try
				{
					return ((FcuPanel.IsAutoLandArmed2)(Module1.Invoke.Invoke(203)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsLnavEngaged
		{
			get
			{
				try
				{
					return ((FcuPanel.IsAutoLandAvailable)(Module1.Invoke.Invoke(204)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsCoursePrimary
		{
			get
			{
				try
				{
					return ((FcuPanel.IsVnavEngaged2)(Module1.Invoke.Invoke(205)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsCourseSecondaryActive
		{
			get
			{
				try
				{
					return ((FcuPanel.IsLnavEngaged2)(Module1.Invoke.Invoke(206)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsAutoLandArmed
		{
			get
			{
				try
				{
					return ((FcuPanel.IsCoursePrimary2)(Module1.Invoke.Invoke(207)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsAutoLandActive
		{
			get
			{
				try
				{
					return ((FcuPanel.IsCourseSecondary)(Module1.Invoke.Invoke(208)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Outside code can read the altitudeValue field but cannot set it, because the setter is
		/// private and forwards to routine 209.
		/// </summary>
		public int AltitudeValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return altitudeValue;
			}
			private set
			{
				try
				{
					((FcuPanel.SetSpeedDisplayValue)(Module1.Invoke.Invoke(209)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Reads verticalSpeedValue directly; the private setter forwards to routine 210.
		/// </summary>
		public int VerticalSpeedValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return verticalSpeedValue;
			}
			private set
			{
				try
				{
					((FcuPanel.SetHeadingDisplayValue)(Module1.Invoke.Invoke(210)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Reads speedValue directly; the private setter forwards to routine 211.
		/// </summary>
		public int SpeedValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return speedValue;
			}
			private set
			{
				try
				{
					((FcuPanel.SetAltitudeDisplayValue)(Module1.Invoke.Invoke(211)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Reads headingValue directly; the private setter forwards to routine 212.
		/// </summary>
		public int HeadingValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return headingValue;
			}
			private set
			{
				try
				{
					((FcuPanel.SetVerticalSpeedDisplayValue)(Module1.Invoke.Invoke(212)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Starts at 10000 from the altitudeRange initializer; the private setter forwards to
		/// routine 213.
		/// </summary>
		public int AltitudeRange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return altitudeRange;
			}
			private set
			{
				try
				{
					((FcuPanel.SetCourseDisplayValue)(Module1.Invoke.Invoke(213)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Read-only; every read calls routine 214, and SpeedMaximum and HeadingMinimum below do
		/// the same with 215 and 216.
		/// </summary>
		public int SpeedMinimum
		{
			get
			{
				try
				{
					return ((FcuPanel.GetSpeedDisplayValue)(Module1.Invoke.Invoke(214)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public int SpeedMaximum
		{
			get
			{
				try
				{
					return ((FcuPanel.GetHeadingDisplayValue)(Module1.Invoke.Invoke(215)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public int HeadingMinimum
		{
			get
			{
				try
				{
					return ((FcuPanel.GetAltitudeDisplayValue)(Module1.Invoke.Invoke(216)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Reads 100 from the courseSetting initializer until something changes that field; the
		/// public setter forwards to routine 217.
		/// </summary>
		public int CourseSetting
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return courseSetting;
			}
			set
			{
				try
				{
					((FcuPanel.SetMachDisplayValue)(Module1.Invoke.Invoke(217)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Private reset entry point that forwards to routine 218 with no arguments beyond the
		/// panel.
		/// </summary>
		private void ResetDisplays()
		{
			try
			{
				((FcuPanel.ResetDisplayState)(Module1.Invoke.Invoke(218)))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Starts at 25 from the altitudeStep initializer; writes go to routine 219.
		/// </summary>
		public int AltitudeStep
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return altitudeStep;
			}
			set
			{
				try
				{
					((FcuPanel.SetVerticalSpeedDisplayState)(Module1.Invoke.Invoke(219)))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Field initializers run before this body, so EfisPanels already holds two new EFIS
		/// instances here. The body writes index 0 and 1 of each instance's efisSelectors, so each
		/// EFIS must expose at least two selector slots, or this throws IndexOutOfRangeException.
		/// </summary>
		internal FcuPanel(McpPanelCallback callback)
		{
			// The callback is stored without a null check; a null value only shows up later, as
			// NullReferenceException in IsSimulatorReady.
			Flight = callback;
			EfisPanels[0].efisSelectors[0] = EFIS.EfisSelectorEnum.VOR;
			EfisPanels[0].efisSelectors[1] = EFIS.EfisSelectorEnum.VOR;
			EfisPanels[1].efisSelectors[0] = EFIS.EfisSelectorEnum.VOR;
			EfisPanels[1].efisSelectors[1] = EFIS.EfisSelectorEnum.VOR;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsSimulatorReady()
		{
			// Walks Flight, then SystemStatus, then IsAvailable; each link must be non-null on
			// every call.
			return Flight.SystemStatus.IsAvailable();
		}

		/// <summary>
		/// The argument order here (value, selector, inhibit) differs from DisplayInhibitHandler
		/// (selector, inhibit, value). Values are forwarded to routine 220 in this method's order.
		/// </summary>
		public void InhibitDisplay(int value, FcuPanel.FcuSelector selector, bool inhibit)
		{
			try
			{
				((FcuPanel.SetDisplayInhibit)(Module1.Invoke.Invoke(220)))(this, value, selector, inhibit);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Reads one display's value by selector through routine 221; SetDisplayValueState below
		/// writes through routine 222.
		/// </summary>
		internal int GetDisplayValueState(FcuPanel.FcuSelector selector)
		{
			try
			{
				return ((FcuPanel.GetDisplayValue)(Module1.Invoke.Invoke(221)))(this, selector);
			}
			catch
			{
				throw;
			}
		}

		internal void SetDisplayValueState(FcuPanel.FcuSelector selector, int value)
		{
			try
			{
				((FcuPanel.SetDisplayValue)(Module1.Invoke.Invoke(222)))(this, selector, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Simulates a push on the speed knob through routine 223; the two press methods that
		/// follow use 224 and 228.
		/// </summary>
		internal void PressSpeedSelector()
		{
			try
			{
				((FcuPanel.PressSpeedKnob)(Module1.Invoke.Invoke(223)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal void PressHeadingSelector()
		{
			try
			{
				((FcuPanel.PressHeadingKnob)(Module1.Invoke.Invoke(224)))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Passes the lit flag to routine 225. The heading and altitude variants below use 226 and
		/// 227.
		/// </summary>
		internal void SetSpeedSelectorLight(bool lit)
		{
			try
			{
				((FcuPanel.SetFcuPanelPowerState)(Module1.Invoke.Invoke(225)))(this, lit);
			}
			catch
			{
				throw;
			}
		}

		internal void SetHeadingSelectorLight(bool lit)
		{
			try
			{
				((FcuPanel.SetAltitudeIntervention)(Module1.Invoke.Invoke(226)))(this, lit);
			}
			catch
			{
				throw;
			}
		}

		internal void SetAltitudeSelectorLight(bool lit)
		{
			try
			{
				((FcuPanel.SetFlightDirector2State)(Module1.Invoke.Invoke(227)))(this, lit);
			}
			catch
			{
				throw;
			}
		}

		internal void PressAltitudeSelector()
		{
			try
			{
				((FcuPanel.PressAutothrottleButton)(Module1.Invoke.Invoke(228)))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns routine 229's answer for one button. The buttonLights map is not read in this
		/// method.
		/// </summary>
		internal bool GetButtonLit(FcuPanel.AutopilotButton button)
		{
			try
			{
				return ((FcuPanel.GetButtonState)(Module1.Invoke.Invoke(229)))(this, button);
			}
			catch
			{
				throw;
			}
		}

		internal bool GetSelectorLit(FcuPanel.FcuSelector selector)
		{
			try
			{
				return ((FcuPanel.GetSelectorState)(Module1.Invoke.Invoke(230)))(this, selector);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// This and the three knob checks that follow each return a bool from their own routine
		/// (231 to 234), with no caching.
		/// </summary>
		internal bool IsSpeedKnobActive()
		{
			try
			{
				return ((FcuPanel.IsCommandModeActive)(Module1.Invoke.Invoke(231)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal bool IsHeadingKnobActive()
		{
			try
			{
				return ((FcuPanel.IsAltitudeHoldActive)(Module1.Invoke.Invoke(232)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal bool IsAltitudeKnobActive()
		{
			try
			{
				return ((FcuPanel.IsHeadingSelectActive2)(Module1.Invoke.Invoke(233)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal bool IsVerticalSpeedKnobActive()
		{
			try
			{
				return ((FcuPanel.IsVorLocActive)(Module1.Invoke.Invoke(234)))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Both values go to routine 235 in one call, so they are applied together rather than
		/// through two separate setters.
		/// </summary>
		internal void SetSpeedAndHeading(int speed, int heading)
		{
			try
			{
				((FcuPanel.SetCourseSelectors)(Module1.Invoke.Invoke(235)))(this, speed, heading);
			}
			catch
			{
				throw;
			}
		}

		internal void SetAltitudeAndVerticalSpeed(int altitude, int verticalSpeed)
		{
			try
			{
				((FcuPanel.SetCourseDisplays)(Module1.Invoke.Invoke(236)))(this, altitude, verticalSpeed);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// efisIndex is not range-checked here, even though EfisPanels holds only two entries (0
		/// and 1); any check is left to routine 237.
		/// </summary>
		internal void SetEfisSelectorValue(int efisIndex, EFIS.EfisSelectorEnum selector, int value)
		{
			try
			{
				((FcuPanel.SetEfisSelector)(Module1.Invoke.Invoke(237)))(this, efisIndex, selector, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Private; forwards a release of all buttons to routine 238.
		/// </summary>
		private void ReleaseButtons()
		{
			try
			{
				((FcuPanel.ReleaseAllButtons)(Module1.Invoke.Invoke(238)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal void SetCourseValues(int course1, int course2)
		{
			try
			{
				((FcuPanel.SetTrackingValues)(Module1.Invoke.Invoke(239)))(this, course1, course2);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetSpeedKnobFlag(bool value)
		{
			// A plain field write: no routine runs and no event is raised, unlike most setters in
			// this class.
			SpeedKnobFlag = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetHeadingKnobFlag(bool value)
		{
			HeadingKnobFlag = value;
		}

		/// <summary>
		/// Forwards the flag to routine 240.
		/// </summary>
		internal void SetAutoLandState(bool value)
		{
			try
			{
				((FcuPanel.SetBaroInHpa)(Module1.Invoke.Invoke(240)))(this, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Both integers are passed to routine 241 in the given order.
		/// </summary>
		internal void SetEfisPairValues(int first, int second)
		{
			try
			{
				((FcuPanel.SetAltitudeLimits)(Module1.Invoke.Invoke(241)))(this, first, second);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sends one NavDisplayOption for one EFIS index to routine 242; the index is not checked
		/// here.
		/// </summary>
		internal void SetDisplayMode(FcuPanel.NavDisplayOption option, int efisIndex)
		{
			try
			{
				((FcuPanel.SetNavDisplayOption)(Module1.Invoke.Invoke(242)))(this, option, efisIndex);
			}
			catch
			{
				throw;
			}
		}

		internal void SetDisplayFlag(bool value)
		{
			try
			{
				((FcuPanel.SetFlightDirectorDisplay)(Module1.Invoke.Invoke(243)))(this, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Forwards a single integer to routine 244; SetRangeValue below does the same with routine
		/// 245.
		/// </summary>
		internal void SetTrimValue(int value)
		{
			try
			{
				((FcuPanel.SetSpeedBugValue)(Module1.Invoke.Invoke(244)))(this, value);
			}
			catch
			{
				throw;
			}
		}

		internal void SetRangeValue(int value)
		{
			try
			{
				((FcuPanel.SetHeadingBugValue)(Module1.Invoke.Invoke(245)))(this, value);
			}
			catch
			{
				throw;
			}
		}

		private void PushAltitudeKnob()
		{
			try
			{
				((FcuPanel.PressAltitudeKnob)(Module1.Invoke.Invoke(246)))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Private power check; it asks routine 247 each time and keeps no result.
		/// </summary>
		private bool IsPanelPowered()
		{
			try
			{
				return ((FcuPanel.IsPanelPowered2)(Module1.Invoke.Invoke(247)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal void PressFlightDirectorButton()
		{
			try
			{
				((FcuPanel.ResetAutopilotState)(Module1.Invoke.Invoke(248)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal void ToggleMode()
		{
			try
			{
				((FcuPanel.ToggleSelectorMode)(Module1.Invoke.Invoke(249)))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The nullable flag is forwarded as is, null included, so routine 250 decides what a null
		/// means.
		/// </summary>
		internal void UpdateButtonLight(FcuPanel.AutopilotButton button, bool? lit)
		{
			try
			{
				((FcuPanel.SetButtonLight)(Module1.Invoke.Invoke(250)))(this, button, lit);
			}
			catch
			{
				throw;
			}
		}

		internal void PressAutothrottleSwitch()
		{
			try
			{
				((FcuPanel.ResetFcuState)(Module1.Invoke.Invoke(251)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal bool IsHeadingSelectActive
		{
			get
			{
				try
				{
					return ((FcuPanel.IsHeadingSelectButtonLit)(Module1.Invoke.Invoke(252)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsVorLocSelectable
		{
			get
			{
				try
				{
					return ((FcuPanel.IsVorLocButtonLit)(Module1.Invoke.Invoke(253)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// With no argument this overload returns an array from routine 254; the bool overload
		/// below returns one string from routine 256.
		/// </summary>
		internal string[] DescribeModes()
		{
			try
			{
				return ((FcuPanel.GetModeLabels)(Module1.Invoke.Invoke(254)))(this);
			}
			catch
			{
				throw;
			}
		}

		internal bool IsSpeedBlanked
		{
			get
			{
				try
				{
					return ((FcuPanel.IsSpeedBlanked2)(Module1.Invoke.Invoke(255)))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal string DescribeModes(bool shortForm)
		{
			try
			{
				return ((FcuPanel.GetLabel)(Module1.Invoke.Invoke(256)))(this, shortForm);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The digits argument selects routine 257; the one-argument overload below uses routine
		/// 258 instead.
		/// </summary>
		internal double ConvertPressure(double pressure, int digits)
		{
			try
			{
				return ((FcuPanel.ConvertBaroWithDigits)(Module1.Invoke.Invoke(257)))(this, pressure, digits);
			}
			catch
			{
				throw;
			}
		}

		internal double ConvertPressure(double pressure)
		{
			try
			{
				return ((FcuPanel.ConvertBaro)(Module1.Invoke.Invoke(258)))(this, pressure);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// A private route to an altitude mode change; the public FcuAltitudeModeState setter uses
		/// a different routine.
		/// </summary>
		private void ApplyAltitudeMode(NavLegBase mode)
		{
			try
			{
				((FcuPanel.SetFcuAltitudeMode)(Module1.Invoke.Invoke(259)))(this, mode);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Passes the TimeSpan unchanged to routine 260.
		/// </summary>
		internal void SetRefreshInterval(TimeSpan interval)
		{
			try
			{
				((FcuPanel.SetRefreshInterval2)(Module1.Invoke.Invoke(260)))(this, interval);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Private delegate fields, one per event type. The event accessors above do not assign
		/// them themselves; they pass handlers to the dispatched routines instead.
		/// </summary>
		private AutopilotKeyHandler autopilotKeyHandler;

		private DisplayValueHandler displayValueHandler;

		private DisplayInhibitHandler displayInhibitHandler;

		private ArmStatusHandler armStatusHandler;

		private ToggleStatusHandler toggleStatusHandler;

		private EngageStatusHandler engageStatusHandler;

		private WarningHandler warningHandler;

		/// <summary>
		/// Public mutable flags with no accessor logic; writes here raise nothing.
		/// </summary>
		internal bool AutopilotEngaged;

		internal bool AutothrottleArmed;

		internal bool FlightDirectorOn;

		internal bool MachLocked;

		/// <summary>
		/// Readonly, so it is assigned only in the constructor and never replaced afterwards.
		/// </summary>
		private readonly McpPanelCallback Flight;

		/// <summary>
		/// Always two entries, created at construction; the constructor presets both selectors of
		/// each.
		/// </summary>
		internal EFIS[] EfisPanels = new EFIS[]
		{
		new EFIS(),
		new EFIS()
		};
			
		/// <summary>
		/// Stays null until some code assigns it.
		/// </summary>
		public int? PendingSelection;

		/// <summary>
		/// Starts at 1, the second entry of EfisPanels.
		/// </summary>
		private int activeEfis = 1;

		internal NavLegBase FcuAltitudeMode;

		internal NavLegBase FcuHeadingMode;

		internal NavLegBase FcuSpeedMode;

		internal NavLegBase FcuVerticalMode;

		/// <summary>
		/// Three initial values, returned through SpeedBugs until routine 178 or other code
		/// replaces the array.
		/// </summary>
		private float[] speedBugs = new float[]
		{
		120f,
		340f,
		340f
		};
			
		private int speedValue;

		private int headingValue;

		private int altitudeValue;

		private int verticalSpeedValue;

		/// <summary>
		/// Per-knob pulled flags, all false by default and written directly by other code.
		/// </summary>
		internal bool SpeedKnobPulled;

		internal bool HeadingKnobPulled;

		internal bool AltitudeKnobPulled;

		internal bool VerticalSpeedKnobPulled;

		private bool flightDirector1;

		private bool flightDirector2;

		private bool commandMode;

		internal bool LocArmed;

		internal bool ApproachArmed;

		internal bool LnavArmed;

		internal bool VnavArmed;

		internal bool AutoLandArmed;

		internal bool AltitudeInterventionArmed;

		internal bool HeadingKnobFlag;

		internal bool SpeedInterventionArmed;

		internal bool SpeedKnobFlag;

		/// <summary>
		/// Starts at 0.
		/// </summary>
		private int refreshCounter;

		private int courseSetting = 100;

		private int altitudeRange = 10000;

		private int altitudeStep = 25;

		/// <summary>
		/// Public and writable, starting at 1.
		/// </summary>
		public int refreshRate = 1;

		/// <summary>
		/// The four knob-enabled flags all start true.
		/// </summary>
		internal bool IsSpeedKnobEnabled = true;

		internal bool IsHeadingKnobEnabled = true;

		internal bool IsAltitudeKnobEnabled = true;

		internal bool IsVerticalSpeedKnobEnabled = true;

		/// <summary>
		/// Both light maps start empty, so any lookup must cope with keys that have not been added
		/// yet.
		/// </summary>
		private Dictionary<AutopilotButton, bool> buttonLights = new Dictionary<AutopilotButton, bool>();

		private Dictionary<FcuSelector, bool> selectorLights = new Dictionary<FcuSelector, bool>();

		/// <summary>
		/// Starts true for a new panel.
		/// </summary>
		private bool firstUpdate = true;

		/// <summary>
		/// No explicit values, so FPV is 0 and Traffic is 16. Reordering or inserting members
		/// changes the integers passed to routine 242.
		/// </summary>
		internal enum NavDisplayOption
		{
			FPV,
			Meters,
			Wxr,
			Stations,
			Waypoints,
			Airports,
			Data,
			Pos,
			Terrain,
			Zoom,
			Std,
			BaroInch,
			BaroHPA,
			MinimumsRadio,
			MinimumsBaro,
			MinimumsReset,
			Traffic
		}

		public delegate void ArmStatusHandler(bool status);

		public delegate void EngageStatusHandler(bool status);

		/// <summary>
		/// Implicit values run from VS = 0 to HEADING = 5, in declaration order.
		/// </summary>
		internal enum FcuSelector
		{
			VS,
			ALT,
			SPEED,
			COURSE1,
			COURSE2,
			HEADING
		}

		/// <summary>
		/// Parameter order differs from InhibitDisplay's; subscribers receive selector, inhibit
		/// flag, then value.
		/// </summary>
		public delegate void DisplayInhibitHandler(FcuSelector display, bool inhibit, int value);

		public delegate void DisplayValueHandler(FcuSelector display, int value);

		public delegate void WarningHandler(bool warningA, bool warningB);

		public delegate void AutopilotKeyHandler(AutopilotButton key, bool state);

		/// <summary>
		/// Twenty-five members with implicit values 0 to 24. These values key buttonLights and are
		/// passed to routines 229 and 250, so reordering them changes behaviour.
		/// </summary>
		internal enum AutopilotButton
		{
			CMD1,
			CMD2,
			VERTICALSPEED,
			ALTHOLD,
			HEADINGSEL,
			N1,
			SPEED,
			LVLCHANGE,
			VORLOC,
			APPROACH,
			FD1,
			FD2,
			AT,
			DISENGAGE,
			CO,
			CWS1,
			CWS2,
			LNAV,
			VNAV,
			ATDISENGAGE,
			TOGA,
			FCCMA1,
			FCCMA2,
			SPEEDINTERVENTION,
			ALTINTERVENTION
		}

		public delegate void ToggleStatusHandler(bool status);

		/// <summary>
		/// Each private delegate type below must match exactly what Module1.Invoke.Invoke returns
		/// for its index. Changing a signature without the matching routine makes the cast throw
		/// InvalidCastException.
		/// </summary>
		private delegate bool IsAltitudeHoldState(FcuPanel panel);

		private delegate bool IsFlightDirector1On(FcuPanel panel);

		private delegate bool IsFlightDirector2On2(FcuPanel panel);

		private delegate bool IsAutoThrottleArmed2(FcuPanel panel);

		private delegate bool IsLvlChangeActive2(FcuPanel panel);

		private delegate void SetCommandMode(FcuPanel panel, bool value);

		private delegate bool IsNavArmedState(FcuPanel panel);

		private delegate bool IsTrackingHeading2(FcuPanel panel);

		private delegate bool IsMachDisplayed2(FcuPanel panel);

		private delegate bool IsSpeedInterventionActive2(FcuPanel panel);

		/// <summary>
		/// Takes the panel and the handler, mirroring the event add accessors above.
		/// </summary>
		private delegate void AddAutopilotKeyHandler(FcuPanel panel, AutopilotKeyHandler handler);

		private delegate void RemoveAutopilotKeyHandler(FcuPanel panel, AutopilotKeyHandler handler);

		private delegate void SetFcuPanelPowerState(FcuPanel panel, bool value);

		private delegate void SetAltitudeIntervention(FcuPanel panel, bool value);

		private delegate void SetFlightDirector2State(FcuPanel panel, bool value);

		private delegate void PressAutothrottleButton(FcuPanel panel);

		private delegate bool GetButtonState(FcuPanel panel, AutopilotButton button);

		private delegate bool GetSelectorState(FcuPanel panel, FcuSelector selector);

		private delegate bool IsCommandModeActive(FcuPanel panel);

		private delegate bool IsAltitudeHoldActive(FcuPanel panel);

		private delegate bool IsHeadingSelectActive2(FcuPanel panel);

		private delegate bool IsVorLocActive(FcuPanel panel);

		private delegate bool IsApproachActive2(FcuPanel panel);

		private delegate bool IsLocArmed(FcuPanel panel);

		private delegate bool IsNavArmed2(FcuPanel panel);

		private delegate bool IsSpeedManaged(FcuPanel panel);

		private delegate bool IsAutoLandArmed2(FcuPanel panel);

		private delegate bool IsAutoLandAvailable(FcuPanel panel);

		private delegate bool IsVnavEngaged2(FcuPanel panel);

		private delegate bool IsLnavEngaged2(FcuPanel panel);

		private delegate bool IsCoursePrimary2(FcuPanel panel);

		private delegate bool IsCourseSecondary(FcuPanel panel);

		private delegate void SetSpeedDisplayValue(FcuPanel panel, int value);

		private delegate void SetHeadingDisplayValue(FcuPanel panel, int value);

		private delegate void SetAltitudeDisplayValue(FcuPanel panel, int value);

		private delegate void SetVerticalSpeedDisplayValue(FcuPanel panel, int value);

		private delegate void SetCourseDisplayValue(FcuPanel panel, int value);

		private delegate int GetSpeedDisplayValue(FcuPanel panel);

		private delegate int GetHeadingDisplayValue(FcuPanel panel);

		private delegate int GetAltitudeDisplayValue(FcuPanel panel);

		private delegate void SetMachDisplayValue(FcuPanel panel, int value);

		private delegate void ResetDisplayState(FcuPanel panel);

		private delegate void SetVerticalSpeedDisplayState(FcuPanel panel, int value);

		private delegate void SetDisplayInhibit(FcuPanel panel, int value, FcuSelector selector, bool inhibit);

		private delegate int GetDisplayValue(FcuPanel panel, FcuSelector selector);

		private delegate void SetDisplayValue(FcuPanel panel, FcuSelector selector, int value);

		private delegate void PressSpeedKnob(FcuPanel panel);

		private delegate void PressHeadingKnob(FcuPanel panel);

		private delegate void SetCourseSelectors(FcuPanel panel, int first, int second);

		private delegate void SetCourseDisplays(FcuPanel panel, int first, int second);

		private delegate void SetEfisSelector(FcuPanel panel, int efisIndex, EFIS.EfisSelectorEnum selector, int value);

		private delegate void ReleaseAllButtons(FcuPanel panel);

		private delegate void SetTrackingValues(FcuPanel panel, int first, int second);

		private delegate void SetBaroInHpa(FcuPanel panel, bool value);

		private delegate void SetAltitudeLimits(FcuPanel panel, int first, int second);

		private delegate void SetNavDisplayOption(FcuPanel panel, NavDisplayOption option, int efisIndex);

		private delegate void SetFlightDirectorDisplay(FcuPanel panel, bool value);

		private delegate void SetSpeedBugValue(FcuPanel panel, int value);

		private delegate void SetHeadingBugValue(FcuPanel panel, int value);

		private delegate void PressAltitudeKnob(FcuPanel panel);

		private delegate bool IsPanelPowered2(FcuPanel panel);

		private delegate void ResetAutopilotState(FcuPanel panel);

		private delegate void ToggleSelectorMode(FcuPanel panel);

		/// <summary>
		/// Keeps bool? so that a null light state reaches the routine unchanged.
		/// </summary>
		private delegate void SetButtonLight(FcuPanel panel, AutopilotButton button, bool? lit);

		private delegate void ResetFcuState(FcuPanel panel);

		private delegate bool IsHeadingSelectButtonLit(FcuPanel panel);

		private delegate bool IsVorLocButtonLit(FcuPanel panel);

		private delegate string[] GetModeLabels(FcuPanel panel);

		private delegate bool IsSpeedBlanked2(FcuPanel panel);

		private delegate string GetLabel(FcuPanel panel, bool shortForm);

		private delegate double ConvertBaroWithDigits(FcuPanel panel, double pressure, int digits);

		private delegate double ConvertBaro(FcuPanel panel, double pressure);

		private delegate void SetFcuAltitudeMode(FcuPanel panel, NavLegBase mode);

		private delegate void SetRefreshInterval2(FcuPanel panel, TimeSpan interval);

		private delegate void AddDisplayValueHandler(FcuPanel panel, DisplayValueHandler handler);

		private delegate void RemoveDisplayValueHandler(FcuPanel panel, DisplayValueHandler handler);

		private delegate void AddDisplayInhibitHandler(FcuPanel panel, DisplayInhibitHandler handler);

		private delegate void RemoveDisplayInhibitHandler(FcuPanel panel, DisplayInhibitHandler handler);

		private delegate void AddArmStatusHandler(FcuPanel panel, ArmStatusHandler handler);

		private delegate void RemoveArmStatusHandler(FcuPanel panel, ArmStatusHandler handler);

		private delegate void AddToggleStatusHandler(FcuPanel panel, ToggleStatusHandler handler);

		private delegate void RemoveToggleStatusHandler(FcuPanel panel, ToggleStatusHandler handler);

		private delegate void AddEngageStatusHandler(FcuPanel panel, EngageStatusHandler handler);

		private delegate void RemoveEngageStatusHandler(FcuPanel panel, EngageStatusHandler handler);

		private delegate void AddWarningHandler(FcuPanel panel, WarningHandler handler);

		private delegate void RemoveWarningHandler(FcuPanel panel, WarningHandler handler);

		/// <summary>
		/// Used only by the EfisPanel getter through index 177.
		/// </summary>
		private delegate EFIS GetEfisPanel(FcuPanel panel);

		private delegate void SetSpeedBugs(FcuPanel panel, float[] bugs);

		private delegate void SetFcuSpeedMode(FcuPanel panel, NavLegBase mode);

		private delegate void SetFcuVerticalMode(FcuPanel panel, NavLegBase mode);

		private delegate void SetFcuAltitudeMode2(FcuPanel panel, NavLegBase mode);

		private delegate void SetFcuHeadingMode(FcuPanel panel, NavLegBase mode);

		private delegate bool IsHeadingSelected2(FcuPanel panel);

		private delegate bool IsAltitudeHold2(FcuPanel panel);

		private delegate bool IsSpeedManagedMode2(FcuPanel panel);

		private delegate int GetSelectedSpeedDigits(FcuPanel panel);

		private delegate bool IsApproachActiveState(FcuPanel panel);

		private delegate bool IsVorLocSelected2(FcuPanel panel);
	}
}
