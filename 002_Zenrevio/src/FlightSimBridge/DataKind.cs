/*
 * Value kinds; Unknown is zero, so uninitialized values read as Unknown.
 */
namespace FlightSimBridge;

public enum DataKind
{
  Unknown,
  Float64,
  Int32,
  String,
}
