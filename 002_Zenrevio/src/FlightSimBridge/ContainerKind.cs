/*
 * Container kinds, with None as the zero default and three real kinds.
 */
namespace FlightSimBridge;

internal enum ContainerKind
{
  None = 0,
  Object = 1,
  Array = 2,
  Constructor = 3,
}
