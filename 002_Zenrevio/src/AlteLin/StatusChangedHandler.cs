/*
 * Event callback taking the sender and an event-argument object.
 */
namespace AlteLin
{
    internal delegate void StatusChangedHandler(object sender, _iFplIGSyZ21IDFDUl63uA79ao0f e);
}
