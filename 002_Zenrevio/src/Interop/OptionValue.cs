/*
 * Option values numbered 0 to 3, with NONE as the default.
 */
namespace Interop
{
	internal enum OptionValue
	{
		NONE,
		IR,
		IR_BLACK_HOT,
		GDATA
	}
}
