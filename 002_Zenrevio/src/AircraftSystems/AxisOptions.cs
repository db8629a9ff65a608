/*
 * Axis option bits meant to be ORed together; the values run from 1 to 128 and skip 64.
 */
namespace AircraftSystems
{
	internal enum AxisOptions
	{
		aoENABLED =					(1 << 0),					
		aoINVERTED =				(1 << 1),					
		aoINTERNAL_PLANNER =		(1 << 2),					
		aoPOSITION_MODE =			(1 << 3),					
		aoINVERTED_HOME =			(1 << 4),					
		aoSOFT_LIMIT_ENABLED =		(1 << 5),					
		aoENABLED_MASKED	=		(1 << 7),
	}
}
