/*
 * Four overwrite choices; Throw is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum OverwriteBehavior
    {
        Throw,
        OverwriteSilently,
        DoNotOverwrite,
        InvokeExtractProgressEvent
    }
}
