using System.Runtime.Serialization;

namespace App.Naming
{
    /// <summary>
    /// Where a DataRef stands with the SDK service: created, accepted by name, subscribed for
    /// updates, or refused.
    /// </summary>
    internal enum DataRefState
    {
        Initializing,
        Valid,
        Subscribed,
        Invalid
    }

    /// <summary>
    /// Raised by an armed failure when it triggers, activates or fires.
    /// </summary>
    internal delegate void FailureEventHandler(ArmedFailure failure);

    /// <summary>
    /// Reposition state carried as an object in SDK messages; listed by KnownTypeProvider so the
    /// serializer accepts it.
    /// </summary>
    [DataContract]
    internal class RepositionStateData
    {
    }
}
