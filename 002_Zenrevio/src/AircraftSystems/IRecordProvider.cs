/*
 * Returns entries by index, names its source and registers key and value string pairs.
 */
namespace AircraftSystems
{
    public interface IRecordProvider
    {
        _nwUC9BO3favdHjd8c7Hrs2muKVH GetEntry(int index);

        string GetSourceName();

        void Register(string key, string value);
    }
}
