/*
 * Reports through IsReady whether the implementer is ready.
 */
namespace Dispatch
{
    interface IReadinessCheck
    {
        bool IsReady();
    }
}
