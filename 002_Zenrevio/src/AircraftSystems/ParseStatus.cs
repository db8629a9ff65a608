/*
 * Parse outcome: need more data, done, invalid, or data too big.
 */
namespace AircraftSystems {
    internal enum ParseStatus : int {
        NeedMoreData = 0,
        Done = 1,
        Invalid = 2,
        DataTooBig = 3,
    }
}
