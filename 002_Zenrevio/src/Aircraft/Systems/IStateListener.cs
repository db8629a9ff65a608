/*
 * Callback contract that is notified with ListenerEventArgs on state changes.
 */
namespace Aircraft_Systems
{
    interface IStateListener
    {
        void OnStateChanged(ListenerEventArgs e);
    }
}
