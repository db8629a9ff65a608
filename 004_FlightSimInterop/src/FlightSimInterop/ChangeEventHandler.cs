/*
 * Event delegate with the standard sender and EventArgs signature, returning nothing.
 */
using System;

namespace FlightSimInterop;

internal delegate void ChangeEventHandler(object sender, EventArgs e);
