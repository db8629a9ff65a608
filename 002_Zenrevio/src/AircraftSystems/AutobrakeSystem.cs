/*
 * Wires the autobrake rotary selector, reset button and disarm annunciator to the airframe. Each
 * update moves a displayed brake-pressure value toward the SDK reading and writes it to the
 * selector's label. When the pressure display option is active, SetModeLabel turns a numeric label
 * that matches one of the fixed pressure steps into that step's index.
 */
using System;

namespace AircraftSystems {
	class AutobrakeSystem : AircraftSystem {
		AircraftAdapter aircraft;
		DateTime resetTime = DateTime.MinValue;
		RotarySelector autobrakeSelector;
		internal bool ResetPending;

		bool MapsPressureToMode => SimConnection.IsActive && CockpitInit.Instance.UsesPressureDisplay == true;
		bool armed;

		public bool IsArmed
		{
			get {
				return armed;
			}
		}
		/// <summary>
		/// SetModeLabel searches these values in order, and a label within 0.01 of entry i is shown
		/// as i.
		/// </summary>
		double[] pressureSteps =  {
			2.03681863852845, 2.2740617185843197, 3.06693381203709, 4.764700743700485
		};
		double displayedPressure;

		public AutobrakeSystem(AircraftAdapter v) {
			this.aircraft = v;

			autobrakeSelector = new RotarySelector ("Autobrake", EntityLookup.Resolve(ObdeTro.GlobalEntityEnum.S_MIP_AUTOBRAKE), ControlGroup.MainPanel, (a, e) => {
				v.Airframe.SetSwitchPosition (EntityLookup.Resolve (ObdeTro.GlobalEntityEnum.S_MIP_AUTOBRAKE), e);
			}, new string[] { "Off", "RTO", "1", "2", "3", "Max" });

			new Actuator ("Autobrake reset", ControlGroup.MainPanel, EntityLookup.Resolve (ObdeTro.GlobalEntityEnum.B_MIP_AUTOBRAKE_RESET),
				() =>
				{
					// The reset event reaches the airframe only while the sim connection is
					// active; otherwise the handler returns false.
					if(SimConnection.IsActive)
					{
						v.Airframe.SendEvent((int)ObdeTro.GlobalEntityEnum.B_MIP_AUTOBRAKE_RESET, 1);
						return true;
					}
					return false;
				});

			new Annunciator ("Autobrake disarm", "AUTOBRAKE DISARM", EntityLookup.Resolve (ObdeTro.GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM), ControlGroup.MainPanel, v.Airframe.Buses [4],
				() =>
				{
					return v.AviaEStateToCyvoTorState (WASM.GetEState (CockpitInit.Instance._ctPtr, "BTV_Autobrake_DISARM_Mechanism"), BeldaLor.IndicatorColor.YELLOW);
				}, BeldaLor.IndicatorColor.YELLOW).AddTestSwitch (EntityLookup.Resolve (ObdeTro.GlobalEntityEnum.S_MIP_AUTOBRAKE_DISARM_PTT), false);
		}

		public void SetModeLabel (string v , bool w = true)
		{
			if(MapsPressureToMode) {
				double value;
				// For example, "3.07" matches entry 2 and becomes "2", while an unmatched "7.5" is
				// capped to "5". Text that does not parse is passed on unchanged.
				if(double.TryParse(v, out value)) {
					for(int i = 0; i < pressureSteps.Length; i++) {
						if(Math.Abs(pressureSteps[i] - value) < 0.01) {
							value = i;

							break;
						}
					}
					value = Math.Min(value, 5);
					v = value.ToString();
				}
			}

			autobrakeSelector.SetDisplayValue (v, w);
		}

		public override void UpdateState()
		{
			base.UpdateState ();
			double d = PMDG_NG3_SDK.GetSDKData (CockpitInit.Instance.PMDG_NG3_Data, CockpitInit.Instance.pmdgEvent).BrakePressure * 3.45;

			// Once the gap exceeds 0.04, each call moves the value 0.02 toward the reading, so
			// 1.00 against 1.10 becomes 1.02 and the label is updated. Smaller gaps leave the
			// label unchanged.
			if(Math.Abs(d - displayedPressure) > .04) {
				displayedPressure = (displayedPressure > d) ? displayedPressure - 0.02 : displayedPressure + 0.02;

				SetModeLabel ($"{displayedPressure:0.00}", false);
			}
		}
	}
}
