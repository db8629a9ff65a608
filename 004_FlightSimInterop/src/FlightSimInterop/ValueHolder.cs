/*
 * Pairs an integer Id with a GuidLayout payload value.
 */
namespace FlightSimInterop {
  internal struct ValueHolder {
    public int Id;
    public GuidLayout Payload;
  }
}
