/*
 * Event callback shaped like EventHandler, taking a sender and plain EventArgs.
 */
namespace FlightSimBridge
{
    using System;

    internal delegate void StatusChangedHandler(object sender, EventArgs e);
}
