/*
 * Holds a leg and two distance values for the owning DomainContext, and derives from them a VNAV
 * lookup on keywordsMap, an adjusted remaining distance along the active route, and an arrival
 * time pushed back by extra distance flown at the leg's ground speed.
 */
using CyvoTor;
using BeldaLor;
using System;

namespace ZenreVio
{
  sealed class ConfigInfo
  {
    private readonly DomainContext fms;
    public Leg propStoreLength;
    public double keywordsMap;
    public double dataAvailable;

    internal ConfigInfo(DomainContext fms)
    {
      this.fms = fms;
    }

    public int? CloseDisk()
    {
      return fms.Vnav.QuoteImage(keywordsMap);
    }

    public double BatchBuildStub()
    {
      // Returns 0 when route 0 has no ToggleProject or at most one entry in namesInitialized,
      // because leg index 1 of ProcessDirectory is read next.
      if (fms.routes[0].ToggleProject == null || fms.routes[0].ToggleProject.namesInitialized.Count <= 1)
        return 0;
      double[] wpPos = fms.RemoveOutline();
      Leg input = fms.routes[0].ProcessDirectory[1];
      // remaining distance + distance from present position to end of leg
      return keywordsMap - input.distance + util.distance(wpPos[0], wpPos[1], input._calc_Lat, input._calc_Lon);
    }

    public DateTime? FindSelection()
    {
      if (!propStoreLength.ETA.HasValue || !propStoreLength._actGroundSpeed.HasValue)
        return new DateTime?();
      // Returns null when either ETA or ground speed is missing; otherwise adds dataAvailable
      // divided by ground speed as hours, e.g. 120 at 240 adds 0.5 h.
      return new DateTime?(propStoreLength.ETA.Value.AddHours(dataAvailable / propStoreLength._actGroundSpeed.Value));
    }
  }
}
