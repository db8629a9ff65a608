/*
 * Contract that accepts reported exceptions, with a separate Reset operation.
 */
using System;

namespace AircraftSystems
{
    internal interface IErrorSink
    {
        void Reset();
 
        void ReportError(Exception exception);
    }
}
