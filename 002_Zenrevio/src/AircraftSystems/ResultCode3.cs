/*
 * Result state: None is 0, Success is 1, Overflow is 2, Invalid is 3.
 */
namespace AircraftSystems
{
	internal enum ResultCode3
	{
		None,
		Success,
		Overflow,
		Invalid
	}
}
