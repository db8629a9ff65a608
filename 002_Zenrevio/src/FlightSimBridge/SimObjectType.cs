/*
 * ALL and ALL_CRAFT share value 1; USER is zero, the default.
 */
namespace FlightSimBridge;

internal enum SimObjectType
{
  USER = 0,
  ALL = 1,
  ALL_CRAFT = 1,
  AIRCRAFT = 2,
  HELICOPTER = 3,
  BOAT = 4,
  GROUND = 5,
  MISSION = 6,
  MOBILE_SCENERY = 7,
}
