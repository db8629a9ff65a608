namespace Dispatch
{
    internal interface AppEvent
    {
        /// <summary>
        /// The only member is a read-only EventName, so implementers supply just a getter.
        /// </summary>
        string EventName { get; }
    }
}
