/*
 * Startup modes, with NORMAL = 0 as the default.
 */
namespace Interop
{
	public enum StartupMode
	{
		NORMAL,
		SETUP,
		LIGHTTEST
	}
}
