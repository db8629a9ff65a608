/*
 * Paints onto a GraphicsContext passed in by the caller.
 */
namespace Dispatch
{
    interface IRemotePaintable
    {
        void RemotePaint(GraphicsContext graphics);
    }
}
