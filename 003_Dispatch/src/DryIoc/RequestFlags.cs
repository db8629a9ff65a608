/*
 * Request flag bits are powers of two from 2 to 256, skipping 1 and 4, so
 * TracksTransientDisposable | IsWrappedInFunc equals 18.
 */
namespace DryIoc
{
    [System.Flags]
    internal enum RequestFlags
    {
        TracksTransientDisposable = 1 << 1,
        IsSingletonOrDependencyOfSingleton = 1 << 3,
        IsWrappedInFunc = 1 << 4,
        IsResolutionCall = 1 << 5,
        OpensResolutionScope = 1 << 6,
        StopRecursiveDependencyCheck = 1 << 7,
        IsGeneratedResolutionDependencyExpression = 1 << 8
    }
}
