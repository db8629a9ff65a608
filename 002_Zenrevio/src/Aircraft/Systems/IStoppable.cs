/*
 * Public contract for components that can be shut down on request.
 */
namespace Aircraft_Systems
{
    public interface IStoppable
    {
        void Shutdown();
    }
}
