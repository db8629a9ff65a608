// ReSharper disable once CheckNamespace
namespace FlightSimInterop
{
    /// <summary>
    /// Implemented by items that can return to their initial state.
    /// </summary>
    internal interface IResettable
    {
        void Reset();
    }
}
