/*
 * Contract for state that can be refreshed, loaded from a source and path, or reset, and that
 * reports whether it is dirty and its revision.
 */
namespace FlightSimInterop
{
    internal interface IRefreshable
    {
        void Refresh();
        /// <summary>
        /// The default force value comes from this declaration for every call made through the
        /// interface.
        /// </summary>
        void Load(SourceDescriptor source, string path, bool force = false);
        void Reset(bool force = false);
        bool IsDirty { get; }
        int Revision { get; }
    }
}
