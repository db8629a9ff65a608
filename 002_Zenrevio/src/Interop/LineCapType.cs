/*
 * Line cap kinds, with None = 0, Path = 1 and AdjustableArrow = 2.
 */
namespace Interop
{
	public enum LineCapType
	{
		None,
		Path,
		AdjustableArrow
	}
}
