/*
 * Combines two chainable values into another chainable value, so combinations can be repeated.
 */
namespace FlightDataBridge {
    internal interface IChainable {
        IChainable Combine(IChainable other);
    }
}
