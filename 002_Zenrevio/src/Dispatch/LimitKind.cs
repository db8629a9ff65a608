/*
 * Two limit kinds: Unset, which is 0, and Max, which is 1.
 */
namespace Dispatch
{
	internal enum LimitKind
	{
		Unset,
		Max
	}
}
