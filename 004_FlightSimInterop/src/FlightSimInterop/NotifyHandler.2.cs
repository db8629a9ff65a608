/*
 * Has the same signature as ChangedHandler, yet the two delegate types do not convert into each
 * other.
 */
namespace FlightSimInterop
{
    using System;

    internal delegate void NotifyHandler(object sender, EventArgs e);
}
