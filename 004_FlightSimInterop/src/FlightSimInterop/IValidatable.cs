/*
 * Single-method contract letting an object report whether it is valid.
 */
namespace FlightSimInterop {
  internal interface IValidatable {
    bool IsValid();
  }
}
