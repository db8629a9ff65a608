/*
 * Holds the state of a cockpit control panel: two EFIS objects, four NavigationBase mode slots,
 * selected targets, per-mode key states, and a set of power and arming flags. Most setters store a
 * value and then call UpdateModes, so changing a mode slot, the minimums or the margin recomputes
 * derived state at once. Key presses flip flags in place. SetKeyState records per-mode states that
 * IsAutopilotModeActive reads back. The EFIS entry chosen by activeSelector supplies the QNH
 * reading, while MCP display values always come from the first EFIS entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace App.Sequences
{
	internal partial class FlightDeckPanel
	{
		public event FlightDeckPanel.KeyStateHandler KeyStateChanged;

		public event FlightDeckPanel.DisplayValueHandler DisplayValueChanged;

		public event FlightDeckPanel.DisplayInhibitHandler DisplayInhibitChanged;

		public event FlightDeckPanel.StatusHandler StatusChanged;

		public event FlightDeckPanel.SecondaryStatusHandler SecondaryStatusChanged;

		public event FlightDeckPanel.TertiaryStatusHandler TertiaryStatusChanged;

		public event FlightDeckPanel.WarningsHandler WarningsChanged;

		/// <summary>
		/// Indexes efisPanels by activeSelector, which starts at 1. The array holds two entries, so
		/// only 0 and 1 are valid indices.
		/// </summary>
		internal EFIS EfisState
		{
			get
			{
				return this.efisPanels[this.activeSelector];
			}
		}

		public double QnhMillibar
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.EfisState.effectiveQNHMillibar();
			}
		}

		internal float[] SpeedTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.speedTable;
			}
			set
			{
				this.speedTable = value;
				// Assigning through the LateralMode property rather than the field runs
				// UpdateModes, so a replaced speed table takes effect immediately.
				this.LateralMode = new NavigationBase(this.SpeedTable);
			}
		}

		/// <summary>
		/// Each of the four mode setters stores into its own backing field and then calls
		/// UpdateModes. The getters return those fields unchanged.
		/// </summary>
		internal NavigationBase LateralMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.speedModeState;
			}
			set
			{
				this.speedModeState = value;
				this.UpdateModes();
			}
		}

		internal NavigationBase SpeedMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.altitudeModeState;
			}
			set
			{
				this.altitudeModeState = value;
				this.UpdateModes();
			}
		}

		internal NavigationBase VerticalMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.verticalModeState;
			}
			set
			{
				this.verticalModeState = value;
				this.UpdateModes();
			}
		}

		internal NavigationBase AltitudeMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.lateralModeState;
			}
			set
			{
				this.lateralModeState = value;
				this.UpdateModes();
			}
		}

		public bool ApMasterOn
		{
			get
			{
				return this.panelPowered;
			}
		}

		public bool FlightDirectorOn
		{
			get
			{
				return this.fdPowered;
			}
		}

		public bool AutothrottleOn
		{
			get
			{
				return this.athrPowered;
			}
		}

		public int SpeedSelectorIndex
		{
			get
			{
				return this.speedSelectorIndex;
			}
		}

		public bool LnavOn
		{
			get
			{
				return this.lnavOn;
			}
		}

		internal bool IsLandingMode
		{
			get
			{
				return this.landingMode;
			}
		}

		private bool IsAltitudeCaptured
		{
			get
			{
				// An OR of five flags, so any single active one makes this true.
				return this.ThrustRefActive || this.VnavActive || this.SpeedInterventionActive || this.AltitudeAcquireActive || this.GlideslopeArmedState;
			}
		}

		public int SelectedAltitude
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectedAltitude;
			}
			private set
			{
				this.selectedAltitude = value;
			}
		}

		public int SelectedVerticalSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectedVerticalSpeed;
			}
			private set
			{
				this.selectedVerticalSpeed = value;
			}
		}

		public int SelectedSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectedSpeed;
			}
			private set
			{
				this.selectedSpeed = value;
			}
		}

		public int SelectedHeading
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectedHeading;
			}
			private set
			{
				this.selectedHeading = value;
			}
		}

		public int AltitudeLimit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.altitudeLimit;
			}
			private set
			{
				this.altitudeLimit = value;
			}
		}

		public int SpeedMaximum
		{
			get
			{
				// Computed on each read, not stored. With the defaults altitudeLimit 10000 and
				// altitudeMargin 25, it yields 10000 + 1 - 25 = 9976.
				return this.altitudeLimit + 1 - this.altitudeMargin;
			}
		}

		public int Margin
		{
			get
			{
				return this.altitudeMargin;
			}
		}

		public int MinimumsHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.minimumsHeight;
			}
			set
			{
				// Zero is kept as zero; any other value is clamped into 0..195. For example, 250
				// becomes 195 and -10 becomes 0.
				this.minimumsHeight = ((value != 0) ? Math.Max(0, Math.Min(195, value)) : 0);
				this.UpdateModes();
			}
		}

		public int AltitudeMargin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.altitudeMargin;
			}
			set
			{
				this.altitudeMargin = value;
				this.UpdateModes();
			}
		}

		/// <summary>
		/// The efisPanels field initializer has already created both EFIS objects before this body
		/// runs. This sets both selectors on each of them to VOR.
		/// </summary>
		internal FlightDeckPanel(DevicePhase ca)
		{
			this.systems = ca;
			this.efisPanels[0].efisSelectors[0] = EFIS.EfisSelectorEnum.VOR;
			this.efisPanels[0].efisSelectors[1] = EFIS.EfisSelectorEnum.VOR;
			this.efisPanels[1].efisSelectors[0] = EFIS.EfisSelectorEnum.VOR;
			this.efisPanels[1].efisSelectors[1] = EFIS.EfisSelectorEnum.VOR;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsAutopilotConnected()
		{
			return this.systems.Autopilot.IsActive();
		}

		internal int GetMcpDisplayValue(FlightDeckPanel.McpDisplay ca)
		{
			// Reads from efisPanels[0] whatever activeSelector is, and casts the stored value to
			// int.
			return (int)this.efisPanels[0].fcuValues[ca];
		}

		internal void SetFlightDirectorState(bool ca)
		{
			this.flightDirectorEngaged = ca;
		}

		internal void SetAutothrottleState(bool ca)
		{
			this.autothrottleEngaged = ca;
		}

		internal void SetAutopilotState(bool ca)
		{
			this.lnavArmed = ca;
		}

		internal void PressAutopilotKey()
		{
			// Toggles the flag, so each press inverts its current value.
			this.apMasterEngaged = !this.apMasterEngaged;
		}

		internal bool IsAutopilotModeActive(FlightDeckPanel.AutopilotMode ca)
		{
			// Returns false for a mode never passed to SetKeyState, where the indexer alone would
			// throw KeyNotFoundException.
			return this.keyStates.ContainsKey(ca) && this.keyStates[ca];
		}

		internal bool IsSpeedModeEngaged()
		{
			return this.VnavActive || this.ThrustRefActive || this.AltitudeAcquireActive;
		}

		internal bool IsHeadingModeEngaged()
		{
			// Uses the same three flags as IsSpeedModeEngaged, but additionally requires that the
			// ALT display is not active.
			return (this.VnavActive || this.ThrustRefActive || this.AltitudeAcquireActive) && !this.IsMcpDisplayActive(FlightDeckPanel.McpDisplay.ALT);
		}

		internal bool IsAltitudeModeEngaged()
		{
			return this.VnavActive || this.AltitudeAcquireActive;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetExpediteFlag(bool ca)
		{
			this.takeoffFlag = ca;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetApproachFlag(bool ca)
		{
			this.approachFlag = ca;
		}

		internal void SetFlapsIndex(int ca)
		{
			// Reads the current VerticalMode's feet before replacing it. For example, ca 1230 with
			// feet 1000 gives a sign of +1 and 1230 % 100 - 1230 % 50 = 30 - 30 = 0, so the new
			// value is 1280. With ca 1270 the subtraction is 70 - 20 = 50, giving 1270 + 50 - 50 =
			// 1270. When ca equals feet, the sign term is 0.
			this.VerticalMode = new NavigationBase((double)ca + 50.0 * (double)Math.Sign((double)ca - this.VerticalMode.feet) - (double)(ca % 100 - ca % 50));
		}

		internal void SetAltitudeMargin(int ca)
		{
			// During go-around, passing the margin already set clears it to 0: the field is
			// written directly, then UpdateModes runs. Any other input goes through the
			// AltitudeMargin setter, which also calls UpdateModes.
			if (this.IsGoAround && ca == this.altitudeMargin)
			{
				this.altitudeMargin = 0;
				this.UpdateModes();
				return;
			}
			this.AltitudeMargin = ca;
		}

		/// <summary>
		/// Spreads work across calls with a countdown. While refreshCountdown is positive, each
		/// call only decrements it. Once it reaches zero, the call samples the altitude selector
		/// and stores the sample in expediteMode, which IsFlightDirectorEngaged returns.
		/// </summary>
		private void UpdateFlightDirectorTimer()
		{
			if (this.refreshCountdown > 0)
			{
				this.refreshCountdown--;
				return;
			}
			bool flag = this.IsAltitudeSelectorActive();
			// The countdown is rearmed, to 20 if a mode change is pending or 50 otherwise, unless
			// holdActive is set and the sample matches IsModeChangePending.
			if (!this.holdActive || flag != this.IsModeChangePending)
			{
				this.refreshCountdown = (this.IsModeChangePending ? 20 : 50);
			}
			this.expediteMode = flag;
		}

		internal void PressTakeoffKey()
		{
			// Toggles the flag, so two presses restore the prior value.
			this.verticalSpeedManaged = !this.verticalSpeedManaged;
		}

		internal void SetKeyState(FlightDeckPanel.AutopilotMode ca, bool? cb)
		{
			// A non-null state is recorded for the mode. Null records nothing and instead clears
			// autothrottleArmed, the flag that IsAutothrottleEngaged reports.
			if (cb != null)
			{
				this.keyStates[ca] = cb.Value;
				return;
			}
			this.autothrottleArmed = false;
		}

		internal bool IsFlightDirectorEngaged
		{
			get
			{
				return this.expediteMode;
			}
		}

		internal bool IsAutothrottleEngaged
		{
			get
			{
				return this.autothrottleArmed;
			}
		}

		internal double RoundTo(double ca, int cb)
		{
			// Scales by 10^cb, rounds, then scales back. Math.Round(double) rounds midpoints to
			// even, so RoundTo(2.5, 0) returns 2, while RoundTo(3.14159, 2) returns 3.14.
			return Math.Round(ca * Math.Pow(10.0, (double)cb)) / Math.Pow(10.0, (double)cb);
		}

		internal double RoundTo(double ca)
		{
			// Fixed two-decimal form, equivalent to RoundTo(ca, 2).
			return Math.Round(ca * Math.Pow(10.0, 2.0)) / Math.Pow(10.0, 2.0);
		}

		internal bool apMasterEngaged;

		internal bool flightDirectorEngaged;

		internal bool autothrottleEngaged;

		internal bool lnavArmed;

		private readonly DevicePhase systems;

		internal EFIS[] efisPanels = new EFIS[]
		{
			new EFIS(),
			new EFIS()
		};

		private int speedSelectorIndex = 1;

		/// <summary>
		/// Three default entries. Replacing the array through SpeedTable also rebuilds LateralMode
		/// from it.
		/// </summary>
		private float[] speedTable = new float[]
		{
			120f,
			340f,
			340f
		};

		/// <summary>
		/// Public and unchecked: a value outside 0..1 makes EfisState and QnhMillibar throw
		/// IndexOutOfRangeException.
		/// </summary>
		public int activeSelector = 1;

		public int? targetValue;

		internal bool landingMode = true;

		internal NavigationBase verticalModeState;

		internal NavigationBase lateralModeState;

		/// <summary>
		/// The default of 100 lies inside the 0..195 range that the MinimumsHeight setter enforces.
		/// </summary>
		private int minimumsHeight = 100;

		internal NavigationBase speedModeState;

		internal NavigationBase altitudeModeState;

		private int selectedSpeed;

		private int selectedHeading;

		private int selectedAltitude;

		private int selectedVerticalSpeed;

		/// <summary>
		/// Together with altitudeMargin, feeds the SpeedMaximum calculation.
		/// </summary>
		private int altitudeLimit = 10000;

		private int altitudeMargin = 25;

		internal bool speedManaged;

		internal bool headingManaged;

		internal bool panelPowered = true;

		internal bool altitudeManaged;

		internal bool fdPowered = true;

		internal bool verticalSpeedManaged;

		internal bool athrPowered = true;

		private bool expediteMode;

		private bool holdActive;

		private bool autothrottleArmed;

		internal bool glideslopeArmed;

		internal bool localizerArmed;

		internal bool glideslopeCaptured;

		internal bool localizerCaptured;

		internal bool altitudeArmed;

		internal bool courseArmed;

		internal bool approachFlag;

		internal bool goAroundFlag;

		internal bool takeoffFlag;

		private int refreshCountdown;

		/// <summary>
		/// Holds entries only for modes passed to SetKeyState with a non-null state. A missing key
		/// reads as inactive.
		/// </summary>
		private Dictionary<FlightDeckPanel.AutopilotMode, bool> keyStates = new Dictionary<FlightDeckPanel.AutopilotMode, bool>();

		private Dictionary<FlightDeckPanel.McpDisplay, bool> displayStates = new Dictionary<FlightDeckPanel.McpDisplay, bool>();

		private bool lnavOn = true;

		public delegate void SecondaryStatusHandler(bool status);

		public delegate void DisplayValueHandler(FlightDeckPanel.McpDisplay display, int value);

		internal enum PanelKey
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

		public delegate void TertiaryStatusHandler(bool status);

		internal enum AutopilotMode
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

		public delegate void WarningsHandler(bool warningA, bool warningB);

		public delegate void KeyStateHandler(FlightDeckPanel.AutopilotMode key, bool state);

		public delegate void StatusHandler(bool status);

		/// <summary>
		/// Keys for GetMcpDisplayValue lookups into an EFIS object's fcuValues, and for the
		/// displayStates dictionary.
		/// </summary>
		internal enum McpDisplay
		{
			VS,
			ALT,
			SPEED,
			COURSE1,
			COURSE2,
			HEADING
		}

		public delegate void DisplayInhibitHandler(FlightDeckPanel.McpDisplay display, bool inhibit, int value);
	}
}
