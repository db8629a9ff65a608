/*
 * Receives trace messages, each tagged with a TraceLevel and a related exception.
 */
using System;
using System.Diagnostics;
namespace App.Sequences
{
    internal interface ITraceWriter
    {
        void Trace(TraceLevel level, string message, Exception exception);
    }
}
