/*
 * Single-method contract for closing a view.
 */
namespace FlightSimInterop
{
    internal interface IViewCloser
    {
        void Close();
    }
}
