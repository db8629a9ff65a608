/*
 * Operating system identifiers, with Unknown as 0, which is the enum's default value.
 */
namespace FlightSimBridge;

internal enum OperatingSystemKind {
  Unknown = 0,

  Windows = 1,

  Linux = 2,

  Darwin = 3,

  FreeBSD = 4,
}
