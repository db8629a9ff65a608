/*
 * Confirmation status as zero to two: none, requested or confirmed.
 */
namespace FlightSimInterop {
  internal enum ConfirmationState : int {
    NO = 0,
    REQUEST = 1,
    YES = 2,
  }
}
