/*
 * Three-step confirmation state; NO is zero, so it is the default.
 */
namespace FlightSimBridge;

internal enum ConfirmationState
{
  NO = 0,

  REQUEST = 1,

  YES = 2
}
