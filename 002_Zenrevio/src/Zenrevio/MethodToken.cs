/*
 * Element polled every slow cycle that compares the selected altitude with the value from
 * fms.ToggleAddin(). It raises an acquisition flag on the approach to the selected altitude and a
 * deviation flag when the aircraft drifts away after reaching it. A sound plays once on each rise
 * of a flag, but only when the VerticalSpeedUnit option is 1.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;

namespace ZenreVio
{
  sealed class MethodToken : Element
  {
    private int altitude;
    public bool acquisition;
    public bool deviation;
    private bool reached;
    private readonly DomainContext fms;
    private readonly Audio audio;

    public MethodToken(DomainContext fms)
    {
      this.fms = fms;
      audio = new Audio("StdCall02", common.PATH_AUDIO, false, null, true);
    }

    internal int acquisitionAlt
    {
      get
      {
        // The acquisition window is 900 when the TCASCommandDisplayWidth option is nonzero, and
        // 750 otherwise.
        return OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.TCASCommandDisplayWidth) != 0 ? 900 : 750;
      }
    }

    public override void processSlow(double time )
    {
      // All flags are cleared and kept clear when IncreaseDirectory() is at least 6 or flight mode
      // 2 is ILS.
      if (PathTree.EditClient.IncreaseDirectory() >= 6 || fms.flightModes[2] == ObdeTro.NavModeEnum.ILS)
      {
        acquisition = deviation = false;
        reached = false;
      }
      else
      {
        int num = PathTree.EditClient.SortDevice();
        // A new selected altitude restarts the whole cycle, including reached.
        if (num != altitude)
        {
          altitude = num;
          acquisition = deviation = reached = false;
        }
        // Example: selected 10000 and current 9300 give 700, which is within 750, so acquisition
        // rises unless reached is already set.
        int val1 = (int) Math.Abs(altitude - fms.ToggleAddin());
        if (val1 <= 200)
        {
          reached = true;
          deviation = false;
        }
        if (reached)
          acquisition = false;
        if (!reached)
        {
          if (val1 <= acquisitionAlt)
          {
            if (!acquisition && audioEnabled)
              audio .play(1);
            acquisition = true;
            // Returning here skips the deviation check while acquisition is still in progress.
            return;
          }
        }
        // After the altitude is reached, a drift between 200 and 900 raises deviation. At 900 or
        // more, reached is cleared so that acquisition can rise again.
        if (reached && val1 > 200 && val1 < 900)
        {
          if (!deviation && audioEnabled)
            audio.play(1);
          deviation = true;
        }
        else if (reached && val1 >= 900)
          deviation = reached = false;
      }
    }

    private bool audioEnabled
    {
      get
      {
        return OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.VerticalSpeedUnit) == 1;
      }
    }
  }
}
