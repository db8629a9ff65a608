namespace Intercom.Core
{
    /// <summary>
    /// None is 0, so it is the default for an unset position.
    /// </summary>
    internal enum IntercomPosition
    {
        None, Captain, FO, Observer, Instructor
    }

    internal enum IntercomCaptureType { None, Boom, Mask, HandMic, VHF1, VHF2};
}
