namespace ObdeTro
{
	/// <summary>
	/// Members are numbered implicitly from 0. Inserting or reordering members changes the integer
	/// values that anything storing or casting them relies on.
	/// </summary>
	internal enum AxisTypeEnum
	{
		ThrottleLeft,
		ThrottleRight,
		Flaps,
		Speedbrake,
		ElevTrim,
		Elevator,
		Aileron,
		Rudder,
		ReverserLeft,
		ReverserRight
	}
}
namespace BeldaLor
{
	internal enum FilterTypeEnum
	{
		Voice,
		Data,
		Both
	}
	/// <summary>
	/// Numeric values follow declaration order. COM3 and XPDR2 come after ILS2, and adding new
	/// members only at the end keeps existing numbers stable.
	/// </summary>
	public enum RadioIDEnum
	{
		NAV1,
		NAV2,
		ADF1,
		ADF2,
		COM1,
		COM2,
		XPDR,
		HF1,
		HF2,
		Marker,
		ILS1,
		ILS2,
		COM3,
		XPDR2,
		GLA,
		GLB,
		FMA,
		FMB,
		GPS1,
		GPS2,
		GPS3,
		VOR1,
		VOR2
	}
	internal enum AlttypeEnum
	{
		NONE,
		AT,
		ABOVE,
		BELOW,
		BLOCK
	}
	internal enum TCASRAEnum
	{
		None,
		Traffic,
		Climb,
		Descend,
		CrossingClimb,
		CrossingDescend,
		ClimbNow,
		DescendNow,
		IncreaseClimb,
		IncreaseDescend,
		MonitorVS,
		LevelOff
	}
	internal enum PathItemTypeEnum
	{
		StraightPathTo,
		TurnTo,
		InitialPoint,
		PathBreak,
		Label
	}
	/// <summary>
	/// Passed to IUpdater.register. Its numeric order must match what the update service expects.
	/// </summary>
	public enum PackageEnum
	{
		Zenrevio,
		EldaVo,
		ValraTro,
		BrasaTor,
		SolriRia,
		GalbeRiaAudio,
		GalbeRia320,
		GalbeRia320Display,
		GalbeRia320Audio,
		GalbeRia320CDU,
		GalbeRiaHardwareConnector,
		GalbeRia320HardwareConnector
	}
	public enum IndicatorColor
	{
		YELLOW,
		BLUE,
		GREEN,
		RED,
		WARNING_RED,
		WARNING_YELLOW,
		WHITE
	}
}
namespace ObdeTro
{
	internal enum FlightPhaseEnum
	{
		Ground,
		TakeOff,
		Climb,
		Cruise,
		Descent
	}
}
