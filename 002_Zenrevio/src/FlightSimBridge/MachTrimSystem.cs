/*
 * Models the Mach trim system. It registers a MACH TRIM indicator light under the parent system,
 * and the light reads its state through GetIndicatorState. It also holds a failure alert tied to
 * the F_MACH_TRIM entity. Autoslat state is read live from the model's flight controls on each
 * access.
 */
namespace FlightSimBridge;

using global::System.Runtime.CompilerServices;
using global::ObdeTro;

internal partial class MachTrimSystem : BaseSystem
{
	private AircraftModel _model;

	private AutoslatState Autoslat
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _model.FlightControls.Autoslat;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsAutoslatActive()
	{
		return Autoslat.IsActive;
	}

	/// <summary>
	/// The alert is built when the field is initialised, so it exists before the constructor body
	/// runs.
	/// </summary>
	private FailureAlert _machTrimFailure = new FailureAlert("Mach trim fail", EntityLookup.GetEntity(GlobalEntityEnum.F_MACH_TRIM), new AlertCode(new short[1] { 27 }), "Mach trim system failure.", "Trim", "Mach trim", System.Array.Empty<AlertAction>());

	public MachTrimSystem(AircraftModel model, BaseSystem parentSystem)
		: base("Machtrim")
	{
		_model = model;
		// The light is created but not stored. The light belongs to the flight-control warning
		// group.
		new IndicatorLight("Mach Trim Fail", "MACH TRIM", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_MACH_TRIM), Availability.Primary, parentSystem, new IndicatorLight.IndicatorStateGetter(GetIndicatorState), (WarningGroup)WarningGroupLookup.GetGroup(ZenreVio.warningGroupEnum.FLT_CONT));
	}
}
