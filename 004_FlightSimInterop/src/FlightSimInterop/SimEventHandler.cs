/*
 * Declares an event handler that takes a sender object and a SimEventArgs.
 */
namespace FlightSimInterop
{
    internal delegate void SimEventHandler(object sender, SimEventArgs e);
}
