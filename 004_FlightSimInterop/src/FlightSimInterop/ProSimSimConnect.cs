/*
 * Declares a public callback type that receives an object and its serialization StreamingContext.
 */
#pragma warning disable 1591

using Microsoft.FlightSimulator.SimConnect;
using GalveVio.Weather;

namespace FlightSimInterop {
    public delegate void SerializationCallback(object o, System.Runtime.Serialization.StreamingContext context);
}
