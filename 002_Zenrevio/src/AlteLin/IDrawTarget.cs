/*
 * Disposable aircraft-state target that plots an integer value at a float x, y position.
 */
using System;

namespace AlteLin
{
    public interface IDrawTarget : IDisposable, IAircraftState
    {
        void Plot(float x, float y, int value);
    }
}
