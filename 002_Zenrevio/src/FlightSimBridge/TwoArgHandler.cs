/*
 * Generic delegate for a void callback taking two arguments of independent types.
 */
namespace FlightSimBridge;

internal delegate void TwoArgHandler<T0, T1>(T0 t1, T1 t2);
