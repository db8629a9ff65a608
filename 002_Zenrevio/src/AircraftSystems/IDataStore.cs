/*
 * Reads sensor values by integer index, reports a name, and stores string entries.
 */
namespace AircraftSystems
{
    public interface IDataStore
    {
        SensorValue ReadValue(int p0);

        string GetName();

        void SetEntry(string p0, string p1);
    }
}
