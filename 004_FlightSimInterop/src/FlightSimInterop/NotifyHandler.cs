/*
 * Event delegate that hands handlers the sender and a plain EventArgs.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System;

    internal delegate void NotifyHandler(object sender, EventArgs e);
}
