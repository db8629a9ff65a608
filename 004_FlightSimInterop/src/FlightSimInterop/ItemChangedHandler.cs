/*
 * Event handler delegate in the usual shape of a sender plus ItemChangedArgs.
 */
namespace FlightSimInterop
{
    internal delegate void ItemChangedHandler(object sender,
        ItemChangedArgs e);
}
