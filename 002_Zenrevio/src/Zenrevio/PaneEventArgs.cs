/*
 * Lights a per-engine bleed FAULT indicator. The light shows for whatever is left of 10 seconds,
 * counted from when the aircraft's RemoveToolbox flag for that engine turned on, and only after
 * that flag turns off again.
 */
using System;

using BeldaLor;
using ObdeTro;
using GalveVio;

using CyvoTor;


namespace ZenreVio
{

	internal sealed class PaneEventArgs : Element
	{
		#region Members
		int engine;
		bool indicator;
		DateTime stow = DateTime.MinValue;
		#endregion


		#region Initialization
		
		public PaneEventArgs(PathTree aircraft, int engineIndex)
		{
			engine = engineIndex;
			
			// Engine 0 uses the first fault entity and dim sector 6; any other index uses the
			// second and sector 7.
			bool master = engineIndex == 0;
			string tag = master ? "L_OVHD_AIRCOND_ENG1_BLEED_FAULT_LIGHT" : "L_OVHD_AIRCOND_ENG2_BLEED_FAULT_LIGHT";
			// FAULT indicator
			new Indicator("!AIRCOND !BLEED APU INTFERENCE" + tag, "APU BLEED ON", master ? GlobalEntityEnum.I_AIRCOND_BLEED_FAULT_1 : GlobalEntityEnum.I_AIRCOND_BLEED_FAULT_2, BeldaLor.Domain.Misc,
			 aircraft.electrical.masterDimSectors[master ? 6 : 7], new Indicator.calculateState(GetFaultState));
			
		}
		#endregion


		#region Processing (Time Slice)

		public override void processState()
		{
			if (PathTree.EditClient.RemoveToolbox()[engine])
			{
				if (stow == DateTime.MinValue)
				{
					stow = DateTime.Now.AddSeconds(10d);
				}
				indicator = false;
				return;
			}

			// For example, a flag that is on for 4 seconds and then off leaves the light on for
			// about 6 more seconds, while a flag on for over 10 seconds leaves it dark. With no
			// deadline armed, the MinValue comparison makes this false.
			indicator = DateTime.Now.CompareTo(stow) < 0 ? true : false;
			if (!indicator)
			{
				if (stow != DateTime.MinValue)
				{
					stow = DateTime.MinValue;
				}
			}
			
		}
		#endregion


		#region Cockpit Interaction Methods
		private IndicatorState GetFaultState()
		{
			return indicator == false ?
				IndicatorState.OFF :
				IndicatorState.BRIGHT;
		}
		#endregion
	}
}
