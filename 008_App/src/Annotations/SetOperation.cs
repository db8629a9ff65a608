/*
 * Set-combining modes; Replace (0) is the default.
 */
namespace Annotations
{
    internal enum SetOperation
    {
        Replace = 0,
        Intersect = 1,
        Union = 2,
        Xor = 3,
        Exclude = 4,
        Complement = 5,
    }
}
