/*
 * Same sender-and-EventArgs signature as the standard event handler, returning nothing.
 */
using System;

namespace FlightSimInterop;

internal delegate void GenericEventHandler(object sender, EventArgs e);
