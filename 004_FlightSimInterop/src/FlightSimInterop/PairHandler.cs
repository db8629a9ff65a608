/*
 * Generic void delegate taking a T0 named t1 and a T1 named t2.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal delegate void PairHandler<T0, T1>(T0 t1, T1 t2);
}
