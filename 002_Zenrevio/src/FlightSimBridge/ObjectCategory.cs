/*
 * AIRCRAFT and AIRPLANE share the value 2, so they cannot be told apart.
 */
namespace FlightSimBridge;

internal enum ObjectCategory
{
  USER = 0x0, // 0000
  ALL = 0x1, // 0001
  AIRCRAFT = 0x2, // 0010
  AIRPLANE = 0x2, // 0010
  HELICOPTER = 0x3, // 0011
  BOAT = 0x4, // 0100
  GROUND = 0x5, // 0101
  WEAPON = 0x6, // 0110
}
