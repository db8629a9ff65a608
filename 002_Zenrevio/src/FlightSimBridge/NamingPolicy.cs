/*
 * Name casing policies; AsIs is zero, so default leaves names unchanged.
 */
namespace FlightSimBridge;

internal enum NamingPolicy
{
  AsIs,
  CamelCase,
  LowerCase,
  PascalCase,
}
