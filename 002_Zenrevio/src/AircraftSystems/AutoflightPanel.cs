/*
 * Builds one side's autoflight status panel, the captain's when the flag is true and the first
 * officer's otherwise. The side chooses both the "Capt" or "F/O" suffix on every control name and
 * which entity value each control is looked up by. The five indicator lights read their state
 * through delegates bound to methods of a shared IndicatorScope, which holds a PanelContext
 * carrying the aircraft and this panel. The three reset switches use handlers cached in static
 * fields, so every panel instance shares them. The autopilot mode and CWS flag change only through
 * small setter methods.
 */
using AircraftSystems;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;

namespace AircraftSystems
{
	internal partial class AutoflightPanel : CockpitComponent
	{
		public AutoflightPanel(AircraftModel v, bool w)
		{
			// Both timestamps start at DateTime.MinValue, so either one compares earlier than any
			// real time until it is set.
			this.firstTimestamp = DateTime.MinValue;
			this.secondTimestamp = DateTime.MinValue;
			// The context pairs the aircraft with this panel, so the yoke switch's
			// OnYokeDisconnect handler, reached through scope.Context, can reach both.
			AutoflightPanel.PanelContext context = new AutoflightPanel.PanelContext();
			context.Source = v;
			context.Owner = this;
			// The five light getters are methods of this one scope object, so they all see the
			// same context and the same test switch.
			AutoflightPanel.IndicatorScope scope = new AutoflightPanel.IndicatorScope();
			scope.Context = context;
			this.isCaptain = w;
			this.aircraft = scope.Context.Source;
			// For example, w true gives "ASA Test Capt" and w false gives "ASA Test F/O".
			string str = w ? "Capt" : "F/O";
			// The entity value is 402 when w is true and 403 otherwise; each control below pairs a
			// captain value with a first-officer value in the same way. The switch is kept in
			// scope.Indicator, not in a field of the panel.
			scope.Indicator = new MultiPositionSwitch("ASA Test " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 402 : 403)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, new string[]
			{
				"Off",
				"1",
				"2"
			});
			// No field keeps the light; the only further step is setting its flag to true on the
			// new object. Two amber lights and two red lights follow for A/P and A/T, then one
			// amber FMC light.
			new IndicatorLight("ASA A/P Amber " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 32 : 37)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, new IndicatorLight.StateGetter(scope.GetFirstIndicatorState), IndicatorColor.YELLOW)._Jq1J9XPc6emhY6RXgnBD1Pjw5zk = true;
			new IndicatorLight("ASA A/T Amber " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 34 : 39)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, new IndicatorLight.StateGetter(scope.GetSecondIndicatorState), IndicatorColor.YELLOW)._Jq1J9XPc6emhY6RXgnBD1Pjw5zk = true;
			new IndicatorLight("ASA A/P Red " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 33 : 38)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, new IndicatorLight.StateGetter(scope.GetThirdIndicatorState), IndicatorColor.RED)._Jq1J9XPc6emhY6RXgnBD1Pjw5zk = true;
			new IndicatorLight("ASA A/T Red " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 35 : 40)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, new IndicatorLight.StateGetter(scope.GetFourthIndicatorState), IndicatorColor.RED)._Jq1J9XPc6emhY6RXgnBD1Pjw5zk = true;
			new IndicatorLight("ASA FMC " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 36 : 41)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, new IndicatorLight.StateGetter(scope.GetFifthIndicatorState), IndicatorColor.YELLOW)._Jq1J9XPc6emhY6RXgnBD1Pjw5zk = true;
			// The first panel built creates the delegate and stores it in the static field, and
			// any later panel reuses it. As a result, both sides' reset switches call the same
			// method on ResetHandlers.Instance.
			new MultiPositionSwitch("ASA A/T reset " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 85 : 417)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, AutoflightPanel.ResetHandlers.FirstReset ?? (AutoflightPanel.ResetHandlers.FirstReset = new MultiPositionSwitch.ActionHandler(AutoflightPanel.ResetHandlers.Instance.PressFirstReset)), new string[]
			{
				"Off",
				"Pushed"
			});
			new MultiPositionSwitch("ASA A/P reset " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 84 : 418)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, AutoflightPanel.ResetHandlers.SecondReset ?? (AutoflightPanel.ResetHandlers.SecondReset = new MultiPositionSwitch.ActionHandler(AutoflightPanel.ResetHandlers.Instance.PressSecondReset)), new string[]
			{
				"Off",
				"Pushed"
			});
			new MultiPositionSwitch("ASA FMC reset " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 86 : 419)), AnnunciatorPanel._K2R861UMbCBYkEG0KbgQokY0WmE, AutoflightPanel.ResetHandlers.ThirdReset ?? (AutoflightPanel.ResetHandlers.ThirdReset = new MultiPositionSwitch.ActionHandler(AutoflightPanel.ResetHandlers.Instance.PressThirdReset)), new string[]
			{
				"Off",
				"Pushed"
			});
			// Unlike the other controls, this switch is placed on AnnunciatorPanel.Throttle. It is
			// kept in a public field so other code can reach it.
			this.YokeDisconnectSwitch = new MultiPositionSwitch("AP Disconnect Yoke " + str, EntityLookup._7SPlZISVluboo9B21owfloDCMaI((GlobalEntityEnum)(w ? 1080 : 1081)), AnnunciatorPanel.Throttle, new MultiPositionSwitch.ActionHandler(scope.Context.OnYokeDisconnect), new string[]
			{
				"Normal",
				"Pushed"
			});
		}

		private AutoflightPanel.AutopilotMode2 CurrentMode
		{
			get
			{
				return this.autopilotMode;
			}
		}

		/// <summary>
		/// Each call puts the mode at Cws, whatever it was before.
		/// </summary>
		internal void Tick()
		{
			this.autopilotMode = AutoflightPanel.AutopilotMode2.Cws;
		}

		internal void SetAutopilotMode(AutoflightPanel.AutopilotMode2 v)
		{
			this.autopilotMode = v;
		}

		/// <summary>
		/// Only the mode field changes here, to CMD; the lights are not touched.
		/// </summary>
		internal void ResetIndicators()
		{
			this.autopilotMode = AutoflightPanel.AutopilotMode2.CMD;
		}

		internal void Shutdown()
		{
			// None is the enum's zero value, so this is the same mode a newly built panel holds
			// before any setter runs.
			this.autopilotMode = AutoflightPanel.AutopilotMode2.None;
		}

		internal void EnableCws()
		{
			// This flag is kept apart from autopilotMode, so setting the mode to Cws does not
			// change it.
			this.cwsEnabled = true;
		}

		internal void DisableCws()
		{
			this.cwsEnabled = false;
		}

		private AutoflightPanel.AutopilotMode2 autopilotMode;

		private bool firstFlag;

		private bool cwsEnabled;

		private bool isCaptain;

		private DateTime firstTimestamp;

		private DateTime secondTimestamp;

		private AircraftModel aircraft;

		private bool secondFlag;

		private bool thirdFlag;

		internal MultiPositionSwitch YokeDisconnectSwitch;

		private sealed partial class PanelContext
		{
			public PanelContext()
			{
			}

			public AutoflightPanel Owner;

			public AircraftModel Source;
		}

		private sealed partial class IndicatorScope
		{
			public IndicatorScope()
			{
			}

			public MultiPositionSwitch Indicator;

			public AutoflightPanel.PanelContext Context;
		}

		[Serializable]
		private sealed partial class ResetHandlers
		{
			public ResetHandlers()
			{
			}

			/// <summary>
			/// These fields are static, so they are shared by every AutoflightPanel; each stays
			/// null until the first constructor fills it.
			/// </summary>
			public static MultiPositionSwitch.ActionHandler FirstReset;

			public static MultiPositionSwitch.ActionHandler SecondReset;

			public static MultiPositionSwitch.ActionHandler ThirdReset;

			/// <summary>
			/// A single shared instance supplies the target methods for the cached reset delegates.
			/// </summary>
			public static readonly AutoflightPanel.ResetHandlers Instance = new AutoflightPanel.ResetHandlers();
		}

		public enum AutopilotMode2
		{
			None,
			Cws,
			CMD
		}
	}
}
