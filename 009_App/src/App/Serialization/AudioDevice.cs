/*
 * Audio output targets backed by int; None is 0, the default value.
 */
namespace App.Serialization
{
    enum AudioDevice : int
    {
        None = 0,
        Headset = 1,
        Speaker = 2,
        VHF1 = 3,
        VHF2 = 4
    }
}
