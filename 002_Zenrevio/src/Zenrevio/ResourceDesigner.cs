/*
 * Drives one side's alert lights and disconnect switch, with the side chosen by the left flag, and
 * tracks the autopilot and autothrottle disconnect states. The constructor wires a test switch,
 * five indicators whose callbacks read apDisconnect, atDisconnect and fmcMessageCancel, three
 * reset switches that call into the shared mip object, and the disconnect switch. processState
 * runs per tick. It first clears timed states once their two-second check has passed and the
 * flight mode allows. It then detects an autopilot drop and a CWS engagement by comparing against
 * the previous tick's values.
 */
using log4net;
using System;
namespace ZenreVio {
	internal sealed class ResourceDesigner : CyvoTor.Element {
		public enum APDisconnectEnum {
			None,
			CWS,
			CMD
		}

		private APDisconnectEnum apDisconnect;

		private bool atDisconnect;

		private bool fmcMessageCancel;

		private bool left;

		private DateTime atCheck;

		private DateTime apCheck;

		private PathTree aircraft;

		private bool prevAP;

		private bool prevCWS;

		private CyvoTor.Audio apDisconnectAudio;

		internal CyvoTor.Switch disconnectSwitch;

		public ResourceDesigner(PathTree aircraft, bool left) {
			this.atCheck = DateTime.MinValue;
			this.apCheck = DateTime.MinValue;
			this.left = left;
			this.aircraft = aircraft;
			string str = left ? P2L.ID513 : P2L.ID076;
			CyvoTor.Switch testSwitch = new CyvoTor.Switch(P2L.ID204 + str, left ? ObdeTro.GlobalEntityEnum.S_ASA_TEST_CAPT : ObdeTro.GlobalEntityEnum.S_ASA_TEST_FO, BeldaLor.Domain.MIP, new string[3]
			{
				P2L.ID081,
				P2L.ID080,
				P2L.ID084
			});
			// Test position 1 lights both amber lights bright, position 2 lights both red lights
			// bright, and any non-zero position lights the FMC light. Outside a test, the AP amber
			// light blinks for CWS, the AP red light blinks for CMD (not None and not CWS leaves
			// only CMD), the AT red light blinks while atDisconnect is set, and the AT amber light
			// stays off.
			new CyvoTor.Indicator(P2L.ID556 + str, left ? ObdeTro.GlobalEntityEnum.I_ASA_AP_AMBER_CAPT : ObdeTro.GlobalEntityEnum.I_ASA_AP_AMBER_FO, BeldaLor.Domain.MIP, () => {
				if (testSwitch.getState() == 1) {
					return CyvoTor.IndicatorState.BRIGHT;
				}
				if (apDisconnect == APDisconnectEnum.CWS) {
					return CyvoTor.IndicatorState.BLINKING;
				}
				return CyvoTor.IndicatorState.OFF;
			}, BeldaLor.IndicatorColor.YELLOW).lightTestInhibit = true;
			new CyvoTor.Indicator(P2L.ID560 + str, left ? ObdeTro.GlobalEntityEnum.I_ASA_AT_AMBER_CAPT : ObdeTro.GlobalEntityEnum.I_ASA_AT_AMBER_FO, BeldaLor.Domain.MIP, () => {
				if (testSwitch.getState() == 1) {
					return CyvoTor.IndicatorState.BRIGHT;
				}
				return CyvoTor.IndicatorState.OFF;
			}, BeldaLor.IndicatorColor.YELLOW).lightTestInhibit = true;
			new CyvoTor.Indicator(P2L.ID564 + str, left ? ObdeTro.GlobalEntityEnum.I_ASA_AP_RED_CAPT : ObdeTro.GlobalEntityEnum.I_ASA_AP_RED_FO, BeldaLor.Domain.MIP, () => {
				if (testSwitch.getState() == 2) {
					return CyvoTor.IndicatorState.BRIGHT;
				}
				if (apDisconnect != APDisconnectEnum.None && apDisconnect != APDisconnectEnum.CWS) {
					return CyvoTor.IndicatorState.BLINKING;
				}
				return CyvoTor.IndicatorState.OFF;
			}, BeldaLor.IndicatorColor.RED).lightTestInhibit = true;
			new CyvoTor.Indicator(P2L.ID568 + str, left ? ObdeTro.GlobalEntityEnum.I_ASA_AT_RED_CAPT : ObdeTro.GlobalEntityEnum.I_ASA_AT_RED_FO, BeldaLor.Domain.MIP, () => {
				if (testSwitch.getState() == 2) {
					return CyvoTor.IndicatorState.BRIGHT;
				}
				if (atDisconnect) {
					return CyvoTor.IndicatorState.BLINKING;
				}
				return CyvoTor.IndicatorState.OFF;
			}, BeldaLor.IndicatorColor.RED).lightTestInhibit = true;
			new CyvoTor.Indicator(P2L.ID572 + str, left ? ObdeTro.GlobalEntityEnum.I_ASA_FMC_CAPT : ObdeTro.GlobalEntityEnum.I_ASA_FMC_FO, BeldaLor.Domain.MIP, () => {
				if (testSwitch.getState() != 0) {
					return CyvoTor.IndicatorState.BRIGHT;
				}
				// The FMC light stays on while ToggleProject reports true, until a reset sets
				// fmcMessageCancel.
				if (!BookmarkToken.ToggleProject() || fmcMessageCancel) {
					return CyvoTor.IndicatorState.OFF;
				}
				return CyvoTor.IndicatorState.BRIGHT;
			}, BeldaLor.IndicatorColor.YELLOW).lightTestInhibit = true;
			new CyvoTor.Switch(P2L.ID573 + str, left ? ObdeTro.GlobalEntityEnum.S_ASA_AT_RESET_CAPT : ObdeTro.GlobalEntityEnum.S_ASA_AT_RESET_FO, BeldaLor.Domain.MIP, (from, to) => {
				if (from != to && to == 1) {
					PathTree.EditClient.mip.BuildToolbar();
				}
			}, new string[2]
			{
				P2L.ID081,
				P2L.ID198
			});
			new CyvoTor.Switch(P2L.ID577 + str, left ? ObdeTro.GlobalEntityEnum.S_ASA_AP_RESET_CAPT : ObdeTro.GlobalEntityEnum.S_ASA_AP_RESET_FO, BeldaLor.Domain.MIP, (from, to) => {
				if (from != to && to == 1) {
					PathTree.EditClient.mip.SortStub();
				}
			}, new string[2]
			{
				P2L.ID081,
				P2L.ID198
			});
			new CyvoTor.Switch(P2L.ID581 + str, left ? ObdeTro.GlobalEntityEnum.S_ASA_FMC_RESET_CAPT : ObdeTro.GlobalEntityEnum.S_ASA_FMC_RESET_FO, BeldaLor.Domain.MIP, (from, to) => {
				if (from != to && to == 1) {
					PathTree.EditClient.mip.FormatAction();
				}
			}, new string[2]
			{
				P2L.ID081,
				P2L.ID198
			});
			// Only the left instance owns the audio, so apDisconnectAudio stays null on the right
			// one. RegisterDirectory is passed in and reports true only while apDisconnect is CMD.
			if (left) {
				this.apDisconnectAudio = new CyvoTor.Audio(P2L.ID585, P2L.ID586, true, RegisterDirectory, true);
			}
			this.disconnectSwitch = new CyvoTor.Switch(P2L.ID587 + str, left ? ObdeTro.GlobalEntityEnum.S_AP_DISCONNECT_CAPT : ObdeTro.GlobalEntityEnum.S_AP_DISCONNECT_FO, BeldaLor.Domain.Throttle_MCP, (from, to) => {
				// A press while in CMD acknowledges through mip.SortStub. Otherwise, when
				// flightModeBool[7] is set, the press raises CMD through mip.SortMethod and then
				// calls AddConnection.
				if (to != from && to == 1) {
					if (apDisconnect == APDisconnectEnum.CMD) {
						PathTree.EditClient.mip.SortStub();
						return;
					}
					if (aircraft.navigation.fms.flightModeBool[7]) {
						aircraft.mip.SortMethod(APDisconnectEnum.CMD);
						ActivatorList.QuoteImage.AddConnection();
					}
				}
			}, new string[2]
			{
				P2L.ID167,
				P2L.ID198
			});
		}

		/// <summary>
		/// Clears the AP disconnect and its timer. The null check covers the right side, which has
		/// no audio.
		/// </summary>
		internal void Enable() {
			this.apDisconnect = APDisconnectEnum.None;
			this.apCheck = DateTime.MinValue;
			if (apDisconnectAudio != null) {
				apDisconnectAudio.kill();
			}
		}

		/// <summary>
		/// An active CWS or CMD state is never replaced by another non-None kind; for example, CWS
		/// followed by CMD keeps CWS. Each accepted call restarts the two-second check.
		/// </summary>
		internal void DisableActivity(APDisconnectEnum apDisconnect) {
			if (this.apDisconnect == APDisconnectEnum.None || apDisconnect == APDisconnectEnum.None) {
				this.apDisconnect = apDisconnect;
				this.apCheck = DateTime.Now.AddSeconds(2.0);
			}
		}

		internal void FreeDevice() {
			atDisconnect = false;
			atCheck = DateTime.MinValue;
		}

		internal void RegisterDeployment() {
			atDisconnect = true;
			atCheck = DateTime.Now.AddSeconds(2.0);
		}

		internal void PrintResource() {
			fmcMessageCancel = true;
		}

		internal void DisconnectBitmap() {
			fmcMessageCancel = false;
		}

		public override void processState() {
			DomainContext fms = aircraft.navigation.fms;
			// The AT alert clears by itself only after its two-second check, and only while
			// flightModes[0] is not OFF.
			if (atCheck != DateTime.MinValue && DateTime.Now.CompareTo(atCheck) > 0 && fms.flightModes[0] != ObdeTro.NavModeEnum.OFF && atDisconnect) {
				atDisconnect = false;
			}
			bool cwsActive = fms.flightModeBool[5] || fms.flightModeBool[6];
			bool apActive = fms.flightModeBool[3];
			// After the AP check time has passed, CMD clears once flightModeBool[3] is set again,
			// and CWS clears once either CWS or flightModeBool[3] drops.
			if (apCheck != DateTime.MinValue && DateTime.Now.CompareTo(apCheck) > 0) {
				if (fms.flightModeBool[3] && apDisconnect != APDisconnectEnum.None && apDisconnect != APDisconnectEnum.CWS) {
					apDisconnect = APDisconnectEnum.None;
				} else if (apDisconnect == APDisconnectEnum.CWS && (!cwsActive || !fms.flightModeBool[3])) {
					apDisconnect = APDisconnectEnum.None;
				}
			}
			// An AP falling edge with no alert active raises CMD. Otherwise, a CWS rising edge
			// while AP is active raises CWS.
			if (prevAP && !apActive && apDisconnect == APDisconnectEnum.None) {
				DisableActivity(APDisconnectEnum.CMD);
			} else if (apDisconnect == APDisconnectEnum.None && apActive && cwsActive && !prevCWS) {
				DisableActivity(APDisconnectEnum.CWS);
			}
			// These are stored last so the next tick compares against this tick's values. Moving
			// them above the edge checks would hide every edge.
			prevAP = apActive;
			prevCWS = cwsActive;
		}

		private bool RegisterDirectory() {
			return apDisconnect == APDisconnectEnum.CMD;
		}
	}
}
