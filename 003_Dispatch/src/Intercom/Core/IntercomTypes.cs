/*
 * Enumerates intercom positions and capture types; in each enum, None is the first member and has
 * the value 0.
 */
namespace Intercom.Core
{
    public enum IntercomPosition
    {
        None, Captain, FO, Observer, Instructor
    }

    public enum IntercomCaptureType { None, Boom, Mask, HandMic, VHF1, VHF2};
}
