/*
 * Records timestamped text and exposes the current session state.
 */
using System;

namespace FlightSimInterop {
  internal interface IStateRecorder {
    SessionState GetSession();
    void Record(DateTime time, string text);
  }
}
