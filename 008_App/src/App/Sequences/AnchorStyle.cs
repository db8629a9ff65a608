/*
 * Line cap style codes: styles 0 to 3 use the low four bits, anchors start at 16, and AnchorMask
 * 240 selects bits 4 to 7.
 */
namespace App.Sequences
{
    internal enum AnchorStyle
    {
        Flat = 0,
        Square = 1,
        Round = 2,
        Triangle = 3,
        NoAnchor = 16,
        SquareAnchor = 17,
        RoundAnchor = 18,
        DiamondAnchor = 19,
        ArrowAnchor = 20,
        AnchorMask = 240,
        Custom = 255,
    }
}
