/*
 * Float slots read and written by index, with a slot count to bound that index.
 */
namespace FlightDataBridge {
    public interface IFloatRegister {
        void SetFloat(int index, float value);
        float GetFloat(int index);
        int GetSlotCount();
    }
}
