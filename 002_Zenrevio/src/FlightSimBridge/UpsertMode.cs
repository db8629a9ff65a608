/*
 * Insert behavior; AddOnly is zero, so it is the default mode.
 */
namespace FlightSimBridge;

internal enum UpsertMode
{
  AddOnly,
  AddOrUpdate,
}
