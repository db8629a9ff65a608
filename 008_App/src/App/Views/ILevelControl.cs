/*
 * Public contract for float levels per channel, with the channel count exposed separately.
 */
namespace App.Views {
    public interface ILevelControl {
        
        void SetLevel(int channel, float level);
        
        float GetLevel(int channel);
        
        int GetChannelCount();
    }
}
