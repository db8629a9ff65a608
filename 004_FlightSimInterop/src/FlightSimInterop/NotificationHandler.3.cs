/*
 * Event callback signature taking a sender and NotificationArgs, returning nothing.
 */
namespace FlightSimInterop
{
#pragma warning disable 1591
#pragma warning disable 67
#pragma warning disable 109

    internal delegate void NotificationHandler(object sender, NotificationArgs e);
}
