/*
 * Registers a MACH TRIM annunciator on the overhead panel under the given parent system and the
 * flight-control warning group, and supplies the annunciator's state through a callback.
 */
using System.Runtime.CompilerServices;
using CyvoTor;
using BeldaLor;
namespace AircraftSystems
{
	internal class MachTrimFault : AircraftSystem
	{
		private AircraftAdapter _adapter;
		private AlarmMessage _machTrimFailMessage = new AlarmMessage("Mach trim fail", null, new AlarmCodeSet(27), "Mach trim system failure.", "Trim", "Mach trim");
		private delegate TrimLimits FaultStateGetter(MachTrimFault p0);
		private delegate bool TrimArmedCheck(MachTrimFault p0);
		private delegate IndicatorState IndicatorGetter(MachTrimFault p0);
		/// <summary>
		/// Re-resolved through Module1.Invoke on every read, so IsTrimActive always reads from a
		/// freshly fetched limits object.
		/// </summary>
		private TrimLimits Limits => ((FaultStateGetter)Module1.Invoke.Invoke(804))(this);
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsTrimActive() => Limits.IsActive;
		private bool IsTrimArmed => ((TrimArmedCheck)Module1.Invoke.Invoke(805))(this);
		public MachTrimFault(AircraftAdapter adapter, AircraftSystem parentSystem)
			: base("Machtrim")
		{
			_adapter = adapter;
			// The annunciator calls GetIndicatorState whenever it needs its state, instead of
			// holding a fixed value.
			new Annunciator("Mach Trim Fail", "MACH TRIM", EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.I_OH_MACH_TRIM), ControlGroup.Overhead, parentSystem, new Annunciator.IndicatorStateSource(GetIndicatorState), (AtcStateSnapshot)WarningGroups.GetGroup(ZenreVio.warningGroupEnum.FLT_CONT));
		}
		private IndicatorState GetIndicatorState() => ((IndicatorGetter)Module1.Invoke.Invoke(806))(this);
	}
}
