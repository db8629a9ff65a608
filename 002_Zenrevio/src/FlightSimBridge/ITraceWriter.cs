/*
 * Receives trace messages along with a System.Diagnostics TraceLevel and an accompanying
 * exception.
 */
using System;
using System.Diagnostics;

namespace FlightSimBridge;

public interface ITraceWriter {
  void Trace(TraceLevel level, string message, Exception exception);
}
