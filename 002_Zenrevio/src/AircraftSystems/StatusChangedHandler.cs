/*
 * The event handler signature, taking a sender and a StatusEventArgs.
 */
namespace AircraftSystems
{
	internal delegate void StatusChangedHandler(object sender, StatusEventArgs e);
}
