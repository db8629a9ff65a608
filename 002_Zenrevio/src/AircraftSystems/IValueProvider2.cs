/*
 * Returns a value typed as object, which callers cast to the type they expect.
 */
namespace AircraftSystems
{
    internal interface IValueProvider2
    {
        object GetValue();
    }
}
