// The member of GearHornCutoutSwitch that is in no source file: written from its fields.
using System;

internal partial class GearHornCutoutSwitch
{
    /// <summary>Pushed (1) holds the cutout; letting go records the time of the release.</summary>
    private void ApplyPosition(int oldState, int newState)
    {
        isPushed = newState == 1;
        if (oldState == 1 && !isPushed)
        {
            releaseTime = DateTime.Now;
        }
    }
}
