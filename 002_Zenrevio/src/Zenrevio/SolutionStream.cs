using System;
using ObdeTro;

namespace ZenreVio
{
	internal sealed class SolutionStream : CyvoTor.Element
	{
		private readonly CyvoTor.Failure discharched; // the engine and APU bottle discharge failures
		private readonly PathTree aircraft;

		/// <summary>
		/// Only bottle 2 is treated as the APU bottle.
		/// </summary>
		private int bottle; // the bottle number: 0/1 are the engine bottles; 2 is the APU bottle

		private DateTime dischargedTime;
		
		private bool isAPU { get { return bottle == 2; } }

		public void UncheckFile(int engine)
		{
			// A bottle that has already discharged cannot discharge again; this also keeps
			// dischargedTime from being reset.
			if (this.discharched.failed)
				return;
			dischargedTime = DateTime.Now;
			CyvoTor.ArmedFailure af = this.discharched.softwareTrigger();
			if (isAPU)
				this.aircraft.electrical.apu.DisablePane();
			else
				this.aircraft.electrical.generators[engine].DetachIcon();
		}
		
		private CyvoTor.IndicatorState DischargedIndicatorState()
		{
			// The light shows only 4 seconds after discharge, so it stays off at first.
			if (discharched.failed && DateTime.Now.Subtract(dischargedTime).TotalSeconds > 4.0d) // still failed after 4 seconds
				return CyvoTor.IndicatorState.BRIGHT;
			else
				return CyvoTor.IndicatorState.OFF;
		}
	}
}
