/*
 * Pattern legs numbered 0 to 6 in declaration order, with NONE as zero.
 */
using System.Dynamic;
using System.Linq.Expressions;

namespace Aircraft_Systems
{
    internal enum PatternLeg
    {
        NONE,
        DOWNWIND,
        CROSSWIND,
        SHORT_FINAL,
        FINAL,
        BASE,
        UPWIND
    }
}
