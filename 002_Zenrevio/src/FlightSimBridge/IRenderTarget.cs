/*
 * Disposable simulator link that renders a frame number at an x, y position.
 */
using System;

namespace FlightSimBridge
{
    public interface IRenderTarget : IDisposable, ISimulatorLink
    {
        void RenderFrame(float x, float y, int frame);
    }
}
