/*
 * Six line dash patterns numbered 0 to 5, with Solid as the zero default.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum LineStyle
{
	Solid,
	Dash,
	Dot,
	DashDot,
	DashDotDot,
	Custom
}
