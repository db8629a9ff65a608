/*
 * Exposes an underlying array as untyped System.Array, so callers can handle any element type or
 * rank.
 */
using System;

namespace FlightDataBridge {
    internal interface IArrayHolder {
        Array Data { get; }
    }
}
