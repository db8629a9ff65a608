/*
 * Two update choices, where Always is 0 and the default and OnChanged is 1.
 */
namespace Annotations
{
	internal enum UpdateMode
	{
		Always,
		OnChanged
	}
}
