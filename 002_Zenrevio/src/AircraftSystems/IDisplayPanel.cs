/*
 * Disposable flight-model panel whose viewport is set from an x, y position and a size.
 */
namespace AircraftSystems {
    public interface IDisplayPanel : System.IDisposable, IFlightModel {
        void SetViewport(float x, float y, int size);
    }
}
