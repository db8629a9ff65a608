/*
 * Maps a System.Type to a _vREDA7PD0nVG1Mmc0jlU2f0J5Fu value through its single MapType method.
 */
namespace AircraftSystems
{
    public interface ITypeMapper
    {
        _vREDA7PD0nVG1Mmc0jlU2f0J5Fu MapType(System.Type type);
    }
}
