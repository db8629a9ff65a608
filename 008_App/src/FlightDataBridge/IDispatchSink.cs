/*
 * A receiver that draws itself into the drawing context it is given.
 */
namespace FlightDataBridge {
    internal interface IDispatchSink {
        void Render(IDrawingContext context);
    }
}
