/*
 * Event callback taking the standard sender object and EventArgs pair.
 */
using System;

namespace FlightSimBridge;

internal delegate void NotifyEventHandler(object sender, EventArgs e);
