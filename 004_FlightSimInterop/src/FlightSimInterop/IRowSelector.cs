/*
 * Contract for selecting a row by its index.
 */
namespace FlightSimInterop
{
    internal interface IRowSelector
    {
        void SelectRow(int index);
    }
}
