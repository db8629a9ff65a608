/*
 * Lists departure choices, numbered from REMAIN_IN_PATTERN (0) to NONE, the last value (6).
 */
namespace Annotations 
    {
    internal enum DepartureInstruction
    { 
    REMAIN_IN_PATTERN
    ,DEPART_STRAIGHT_OUT
    ,DEPART_NORTH
    ,DEPART_SOUTH
    ,DEPART_EAST
    ,DEPART_WEST
    ,NONE
    }
    }
