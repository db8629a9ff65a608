/*
 * Indexed float gains with set and get operations and a count of entries.
 */
namespace AircraftSystems {
    internal interface IGainTable {
        void SetGain(int index, float gain);
        float GetGain(int index);
        int Count();
    }
}
