/*
 * Event-handler delegate that receives the sender and a NotificationArgs payload.
 */
namespace FlightSimInterop
{
	internal delegate void NotificationHandler(object sender, NotificationArgs e);
}
