/*
 * Side positions from NONE (zero) through OptionB (six), numbered in declaration order.
 */
namespace Dispatch
{
    enum SidePosition
    {
        NONE,
        LEFT,
        RIGHT,
        CENTER,
        WATER,
        OptionA,
        OptionB,
    }
}
