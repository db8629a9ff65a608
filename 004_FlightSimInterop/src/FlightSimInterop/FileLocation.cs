/*
 * Plain struct of three location strings: primary, secondary and tertiary.
 */
namespace FlightSimInterop {
  internal struct FileLocation {
    public string Primary;
    public string Secondary;
    public string Tertiary;
  }
}
