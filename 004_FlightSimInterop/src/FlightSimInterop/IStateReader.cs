/*
 * Declares a key check, a reset and a label getter for reading state.
 */
namespace FlightSimInterop
{
    internal interface IStateReader
    {
        bool HasKey(string key);
        void Reset();
        string GetLabel();
    }
}
