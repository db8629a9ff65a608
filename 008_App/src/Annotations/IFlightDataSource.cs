/*
 * Reads and writes float values by integer slot, and reports the slot count.
 */
namespace Annotations {
    public interface IFlightDataSource {
        void SetValue(int slot, float value);
        float GetValue(int slot);
        int GetSlotCount();
    }
}
