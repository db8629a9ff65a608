/*
 * Declares a handler delegate taking a sender and plain EventArgs.
 */
namespace FlightSimInterop
{
    using System;

    internal delegate void ChangedHandler(object sender, EventArgs e);
}
