/*
 * Reads a service response as a value of the caller's chosen type T.
 */
namespace AircraftSystems {
    internal interface IValueConverter {
        T ReadAs<T>(IServiceResponse response);
    }
}
