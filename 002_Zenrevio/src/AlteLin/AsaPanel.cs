/*
 * Builds one side's (captain or first officer) set of autoflight controls: a three-position test
 * switch, five flashing lamps, three push reset buttons and a yoke disconnect switch. Each
 * control's name gets the side label, and each is tied to a side-specific entity id. The lamps get
 * their state from getters on an IndicatorContext, which holds the test switch and an InitContext
 * carrying the aircraft and this panel. The reset buttons share static handlers cached in
 * ResetCache. The panel methods, the Source setter, the getters and the handlers each fetch a
 * delegate from Module1.Invoke by a fixed number and call it with the instance.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;

namespace AlteLin
{
	internal class AsaPanel : Element
	{
		/// <summary>
		/// Each format takes the side label as its one argument, e.g. strASATest with "Capt" gives
		/// "ASA Test Capt".
		/// </summary>
		const string
			strASATest = "ASA Test {0}",
			strASAAPAmberPannel = "ASA A/P Amber {0}",
			strASAATAmberPannel = "ASA A/T Amber {0}",
			strASAAPRedPannel = "ASA A/P Red {0}",
			strASAATRedPannel = "ASA A/T Red {0}",
			strASAFMCPannel = "ASA FMC {0}",
			strASAATResetButton = "ASA A/T reset {0}",
			strASAAPResetButton = "ASA A/P reset {0}",
			strASAFMCResetButton = "ASA FMC reset {0}",
			strAPRelease = "AP Disconnect Yoke {0}";

		/// <summary>
		/// Backing field for Source; reads return it directly, but the setter never assigns it
		/// here.
		/// </summary>
		private AsaCommandSource source;
		private bool warningActive;
		private bool suppressed;
		private bool isCaptain;
		private DateTime _lastUpdateTimeAP = DateTime.MinValue;
		private DateTime _lastUpdateTimeAT = DateTime.MinValue;
		private Aircraft model;
		private bool _currentAPWarning;
		private bool _currentATWarning;
		/// <summary>
		/// Kept in a field, unlike the lamps and reset buttons, so other code can reach this side's
		/// yoke disconnect switch.
		/// </summary>
		internal MultiStateSwitch disconnectYoke;

		private AsaCommandSource Source
		{
			get => source;
			// Passes this panel and the new value to the handler resolved for 849 rather than
			// writing source.
			set => ((SourceChangedHandler)Module1.Invoke(849))(this, value);
		}

		public AsaPanel(Aircraft aircraft, bool isCpt)
		{
			// InitContext carries the aircraft and this panel; IndicatorContext wraps it so the
			// lamp getters can reach both, plus the test switch stored in control.
			InitContext init = new InitContext();
			init.model = aircraft;
			init.Owner = this;
			IndicatorContext indicators = new IndicatorContext();
			indicators.context = init;
			isCaptain = isCpt;
			// Read back through the context, so it is the same aircraft passed to the constructor.
			model = indicators.context.model;
			// isCpt also picks each entity id: the captain gets the first number of each pair, the
			// F/O the second, e.g. 402 or 403 for the test switch.
			string side = isCpt ? "Capt" : "F/O";

			// Positions Off, 1 and 2; stored in indicators.control so the lamp getters share it.
			indicators.control = new MultiStateSwitch(string.Format(strASATest, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 402 : 403)), SystemType.Autoflight, new string[3]
			{
				"Off",
				"1",
				"2"
			});

			// Every lamp takes its state from a getter bound to the same IndicatorContext, and all
			// five are set to flash.
			new IndicatorLamp(string.Format(strASAAPAmberPannel, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 32 : 37)), SystemType.Autoflight, new IndicatorLamp.IndicatorStateGetter(indicators.GetAmberApState), IndicatorColor.YELLOW)
			{
				IsFlashing = true
			};

			new IndicatorLamp(string.Format(strASAATAmberPannel, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 34 : 39)), SystemType.Autoflight, new IndicatorLamp.IndicatorStateGetter(indicators.GetAmberAtState), IndicatorColor.YELLOW)
			{
				IsFlashing = true
			};

			new IndicatorLamp(string.Format(strASAAPRedPannel, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 33 : 38)), SystemType.Autoflight, new IndicatorLamp.IndicatorStateGetter(indicators.GetRedApState), IndicatorColor.RED)
			{
				IsFlashing = true
			};

			new IndicatorLamp(string.Format(strASAATRedPannel, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 35 : 40)), SystemType.Autoflight, new IndicatorLamp.IndicatorStateGetter(indicators.GetRedAtState), IndicatorColor.RED)
			{
				IsFlashing = true
			};

			new IndicatorLamp(string.Format(strASAFMCPannel, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 36 : 41)), SystemType.Autoflight, new IndicatorLamp.IndicatorStateGetter(indicators.GetFmcState), IndicatorColor.YELLOW)
			{
				IsFlashing = true
			};

			// The ?? builds the handler on the first panel constructed and reuses the cached
			// delegate for every later one, so both sides' A/T reset buttons call
			// ResetCache.Instance.OnAtReset; the A/P and FMC buttons below work the same way.
			new MultiStateSwitch(string.Format(strASAATResetButton, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 85 : 417)), SystemType.Autoflight, ResetCache.atResetControl ?? (ResetCache.atResetControl = new MultiStateSwitch.StateChangedHandler(ResetCache.Instance.OnAtReset)), new string[2]
			{
				"Off",
				"Pushed"
			});

			new MultiStateSwitch(string.Format(strASAAPResetButton, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 84 : 418)), SystemType.Autoflight, ResetCache.apResetControl ?? (ResetCache.apResetControl = new MultiStateSwitch.StateChangedHandler(ResetCache.Instance.OnApReset)), new string[2]
			{
				"Off",
				"Pushed"
			});

			new MultiStateSwitch(string.Format(strASAFMCResetButton, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 86 : 419)), SystemType.Autoflight, ResetCache.fmcResetControl ?? (ResetCache.fmcResetControl = new MultiStateSwitch.StateChangedHandler(ResetCache.Instance.OnFmcReset)), new string[2]
			{
				"Off",
				"Pushed"
			});

			// Unlike the other controls, this switch belongs to FlightControls, and its state
			// changes go to InitContext.Adjust, which knows the owning panel.
			disconnectYoke = new MultiStateSwitch(string.Format(strAPRelease, side), EntityResolver.ToEntityId((GlobalEntityEnum)(isCpt ? 1080 : 1081)), SystemType.FlightControls, new MultiStateSwitch.StateChangedHandler(indicators.context.Adjust), new string[2]
			{
				"Normal",
				"Pushed"
			});
		}

		/// <summary>
		/// Each of these methods passes the panel, plus any argument, to the delegate resolved for
		/// its number.
		/// </summary>
		internal void LoopInternal()
		{
			((PanelActionHandler)Module1.Invoke(850))(this);
		}

		internal void ApplySource(AsaCommandSource v)
		{
			((CommandHandler)Module1.Invoke(851))(this, v);
		}

		internal void NotifyAlert()
		{
			((RefreshHandler)Module1.Invoke(852))(this);
		}

		internal void NotifyReset()
		{
			((ResetHandler)Module1.Invoke(853))(this);
		}

		/// <summary>
		/// Only sets the flag; Unsuppress clears it.
		/// </summary>
		internal void Suppress()
		{
			suppressed = true;
		}

		internal void Unsuppress()
		{
			suppressed = false;
		}

		public override void OnClose()
		{
			((UpdateHandler)Module1.Invoke(854))(this);
		}

		/// <summary>
		/// Captures the aircraft and owning panel for the yoke disconnect switch's change handler.
		/// </summary>
		private sealed class InitContext
		{
			public AsaPanel Owner;
			public Aircraft model;

			/// <summary>
			/// The switch callback's two ints are forwarded unchanged, together with this context.
			/// </summary>
			internal void Adjust(int v, int w)
			{
				((AdjustHandler)Module1.Invoke(855))(this, v, w);
			}

			private delegate void AdjustHandler(InitContext p0, int p1, int p2);
		}

		/// <summary>
		/// Shared by all five lamps; each getter hands this context to its own resolved delegate
		/// and returns the IndicatorState it gives.
		/// </summary>
		private sealed class IndicatorContext
		{
			public MultiStateSwitch control;
			public InitContext context;

			internal IndicatorState GetAmberApState()
			{
				return ((GetAmberApStateHandler)Module1.Invoke(856))(this);
			}

			internal IndicatorState GetAmberAtState()
			{
				return ((GetAmberAtStateHandler)Module1.Invoke(857))(this);
			}

			internal IndicatorState GetRedApState()
			{
				return ((GetRedApStateHandler)Module1.Invoke(858))(this);
			}

			internal IndicatorState GetRedAtState()
			{
				return ((GetRedAtStateHandler)Module1.Invoke(859))(this);
			}

			internal IndicatorState GetFmcState()
			{
				return ((GetFmcStateHandler)Module1.Invoke(860))(this);
			}

			private delegate IndicatorState GetAmberApStateHandler(IndicatorContext p0);
			private delegate IndicatorState GetAmberAtStateHandler(IndicatorContext p0);
			private delegate IndicatorState GetRedApStateHandler(IndicatorContext p0);
			private delegate IndicatorState GetRedAtStateHandler(IndicatorContext p0);
			private delegate IndicatorState GetFmcStateHandler(IndicatorContext p0);
		}

		/// <summary>
		/// One Instance is the target of all three cached reset delegates, which are static and so
		/// shared by both panels.
		/// </summary>
		[Serializable]
		private sealed class ResetCache
		{
			public static MultiStateSwitch.StateChangedHandler atResetControl;
			public static MultiStateSwitch.StateChangedHandler apResetControl;
			public static MultiStateSwitch.StateChangedHandler fmcResetControl;
			public static readonly ResetCache Instance = new ResetCache();

			internal void OnAtReset(int v, int w)
			{
				((AtResetHandler)Module1.Invoke(861))(this, v, w);
			}

			internal void OnApReset(int v, int w)
			{
				((ApResetHandler)Module1.Invoke(862))(this, v, w);
			}

			internal void OnFmcReset(int v, int w)
			{
				((FmcResetHandler)Module1.Invoke(863))(this, v, w);
			}

			private delegate void AtResetHandler(ResetCache p0, int p1, int p2);
			private delegate void ApResetHandler(ResetCache p0, int p1, int p2);
			private delegate void FmcResetHandler(ResetCache p0, int p1, int p2);
		}

		/// <summary>
		/// Values for Source: None 0, Caution 1, CMD 2.
		/// </summary>
		public enum AsaCommandSource
		{
			None = 0,
			Caution = 1,
			CMD = 2
		}

		/// <summary>
		/// Each delegate type matches what Module1.Invoke returns for one number; the first
		/// parameter is the instance the call is made for.
		/// </summary>
		private delegate void SourceChangedHandler(AsaPanel p0, AsaCommandSource p1);
		private delegate void PanelActionHandler(AsaPanel p0);
		private delegate void CommandHandler(AsaPanel p0, AsaCommandSource p1);
		private delegate void RefreshHandler(AsaPanel p0);
		private delegate void ResetHandler(AsaPanel p0);
		private delegate void UpdateHandler(AsaPanel p0);
	}
}
