/*
 * Six combination modes, Replace at zero through Complement at five.
 */
namespace Dispatch
{
    internal enum PaintStyle
    {
        Replace = 0,
        Intersect = 1,
        Union = 2,
        Xor = 3,
        Exclude = 4,
        Complement = 5,
    }
}
