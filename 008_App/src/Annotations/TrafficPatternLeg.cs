/*
 * Traffic pattern legs: DOWNWIND (0), BASE (1) or STRAIGHT_IN (2).
 */
namespace Annotations 
    {
    internal enum TrafficPatternLeg
        { 
        DOWNWIND
        ,BASE
        ,STRAIGHT_IN
        }
    }
