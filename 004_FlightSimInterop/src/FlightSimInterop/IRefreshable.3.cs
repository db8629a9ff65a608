// ReSharper disable once CheckNamespace
namespace FlightSimInterop
{
    /// <summary>
    /// Implemented by items that can reload their state on demand.
    /// </summary>
    internal interface IRefreshable
    {
        /// <summary>
        /// Called to bring the item's state up to date.
        /// </summary>
        void Refresh();

    }

}
