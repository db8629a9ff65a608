/*
 * Six ways of combining sets, from Replace (0) through Complement (5).
 */
namespace FlightSimBridge
{
	public enum SetOperation
	{
		Replace,
		Intersect,
		Union,
		Xor,
		Exclude,
		Complement
	}
}
