/*
 * Classifies a location as none (0), parking (1) or runway (2).
 */
namespace Annotations 
    {
    internal enum ParkingZone
        {
        NONE
        ,PARKING
        ,RUNWAY
        }
    }
