/*
 * Anchor members start at 0x10, AnchorMask 0xF0 selects them, and Custom is 0xFF.
 */
namespace Interop
{
	public enum Point2
	{
		Flat,
		Square,
		Round,
		Triangle,
		NoAnchor = 0x10,
		SquareAnchor,
		RoundAnchor,
		DiamondAnchor,
		ArrowAnchor,
		AnchorMask = 0xF0,
		Custom = 0xFF
	}
}
