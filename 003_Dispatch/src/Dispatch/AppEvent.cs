namespace Dispatch
{
    internal interface AppEvent
    {
        /// <summary>
        /// The only member is a read-only Label, so implementers supply just a getter.
        /// </summary>
        string Label { get; }
    }
}
