/*
 * Tracks taxi clearance state, numbered from NONE (0) to OUT_OF_AREA (4).
 */
namespace Annotations 
    {
    internal enum TaxiClearanceState
    { 
    NONE
    ,HOLDSHORT
    ,TAXI_AND_HOLD
    ,CLEARED
    ,OUT_OF_AREA
    }
    }
