/*
 * Public choice of whether a non-public default constructor may be used.
 */
namespace FlightSimInterop {
  public enum ConstructorHandling : int {
    Default = 0,
    AllowNonPublicDefaultConstructor = 1,
  }
}
