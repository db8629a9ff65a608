/*
 * Axis option bits combine by OR; for example aoENABLED | aoINVERTED gives 3.
 */
namespace Dispatch
{
	internal enum AxisOptions
	{
		aoENABLED = 1,
		aoINVERTED = 2,
		aoINTERNAL_PLANNER = 4,
		aoPOSITION_MODE = 8,
		aoINVERTED_HOME = 0x10,
		aoSOFT_LIMIT_ENABLED = 0x20,
		aoENABLED_MASKED = 0x80
	}
}
