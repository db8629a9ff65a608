// The half of ApuSystem that is in no source file: its lamp readers, written from the constructor
// that hands them to the lamps.
using System.Runtime.CompilerServices;

namespace ZenreVio.Systems
{
	internal partial class ApuSystem
	{
		/// <summary>The oil pump turns with the unit, so the pressure is low while the RPM is.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private CyvoTor.IndicatorState GetLowOilPressureState()
		{
			return IsLowRpm ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
		}

		/// <summary>FAULT shows the APU failure while it is active.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private CyvoTor.IndicatorState GetFaultState()
		{
			return IsFaulted(apuFault) ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
		}

		/// <summary>The unit keeps no maintenance condition, so MAINT stays off.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private CyvoTor.IndicatorState GetMaintState()
		{
			return CyvoTor.IndicatorState.OFF;
		}
	}
}
