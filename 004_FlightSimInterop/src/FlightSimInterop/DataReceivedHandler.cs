/*
 * Event delegate that hands handlers the sender and a PayloadEventArgs.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal delegate void DataReceivedHandler(object sender, PayloadEventArgs e);
}
