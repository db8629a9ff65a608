/*
 * OPTION_HIDE is -1, OPTION_SHOW 0, then OPTION_01 through OPTION_10 count 1 to 10.
 */
namespace FlightSimBridge;

internal enum DisplayOption 
{
  OPTION_HIDE = -1,
  OPTION_SHOW,
  OPTION_01,
  OPTION_02,
  OPTION_03,
  OPTION_04,
  OPTION_05,
  OPTION_06,
  OPTION_07,
  OPTION_08,
  OPTION_09,
  OPTION_10
}
