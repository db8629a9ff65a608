/*
 * Event handler signature whose argument is StatusChangedArgs instead of EventArgs.
 */
namespace FlightSimInterop
{
    internal delegate void StatusChangedHandler(object sender, StatusChangedArgs e);
}
