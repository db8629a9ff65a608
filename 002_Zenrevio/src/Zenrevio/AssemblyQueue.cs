/*
 * Defines a contract of two methods and one read-only string property.
 */
namespace ZenreVio
{
    interface AssemblyQueue
    {
        bool DetachPciture();
        string BatchBuildStub { get; }
        void CloseDisk();
    }
}
