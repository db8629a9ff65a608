/*
 * Parser states, with Error = 0 as the default value.
 */
namespace Interop
{
	public enum ParseState
	{
		Error,
		Closed,
		Object,
		Array,
		Constructor,
		Property,
		Start
	}
}
