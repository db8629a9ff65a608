/*
 * Green starts at 1, so Amber is 2, Red is 3 and None is 4; zero has no name.
 */
namespace Dispatch
{
	internal enum IndicatorColor
	{
		Green = 1,
		Amber,
		Red,
		None
	}
}
