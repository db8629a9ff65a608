/*
 * Event handler delegate that follows the sender-plus-args pattern for state changes.
 */
namespace Aircraft_Systems
{
    delegate void StateChangedHandler(object sender, StateChangedEventArgs e);
}
