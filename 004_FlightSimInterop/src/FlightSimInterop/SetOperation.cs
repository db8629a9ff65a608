/*
 * Six set-combination operations, with Replace as the zero default.
 */
namespace FlightSimInterop
{
	internal enum SetOperation
	{
		Replace,
		Intersect,
		Union,
		Xor,
		Exclude,
		Complement
	}
}
