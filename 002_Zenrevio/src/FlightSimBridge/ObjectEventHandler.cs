/*
 * Event handler signature taking a sender object and an ObjectEventArgs.
 */
namespace FlightSimBridge
{
    delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
}
