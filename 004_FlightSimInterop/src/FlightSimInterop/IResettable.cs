/*
 * Provides Reset plus SetPosition, which takes an int position; neither returns a value.
 */
namespace FlightSimInterop
{
    internal interface IResettable
    {
        void Reset();

        void SetPosition(int position);
    }
}
