/*
 * Reads and writes unsigned 32-bit values keyed by Pololu Jrk parameter identifiers.
 */
using Pololu.Jrk;

namespace FlightSimBridge;

internal interface IJrkParameterStore
{
  void SetParameter( jrkParameter parameter, uint value );
  uint GetParameter( jrkParameter parameter );
}
