/*
 * Delegate shaped like an event handler, taking a sender object and an event argument.
 */
namespace FlightSimInterop
{
    internal delegate void NotificationHandler(object sender, _6Naqrj2nvzffy23eJuCEAgoPM2B e);
}
