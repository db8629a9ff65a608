/*
 * Single-method contract letting a type report whether it is empty.
 */
namespace FlightSimInterop {
  internal interface IIsEmpty {
    bool IsEmpty();
  }
}
