/*
 * Computes height above the selected minimums for an EFIS. For each of the two sides it keeps a
 * status record that is updated every slow cycle. The record marks changed minimums and latches an
 * alert when the aircraft first goes below minimums, together with a flag that lasts two seconds.
 * The alert clears once more than 125 above minimums or on the ground, and ResolveToolbar
 * acknowledges flags per side.
 */
using CyvoTor;
using System;

namespace ZenreVio
{
  sealed class ToolbarProvider : Element
  {
    /// <summary>
    /// Index 0 and 1 pair with CleanAction()[0] and [1] in processSlow.
    /// </summary>
    public ToolbarProvider.XmlFileFactory[] status = new ToolbarProvider.XmlFileFactory[2]
    {
      new ToolbarProvider.XmlFileFactory(),
      new ToolbarProvider.XmlFileFactory()
    };
    private readonly DomainContext fms;

    public ToolbarProvider(DomainContext fms)
    {
      this.fms = fms;
    }

    public int SortTextFile()
    {
      return SortTextFile(fms.UnregisterPackage());
    }

    /// <summary>
    /// In radio mode it is radio altitude minus minimumRadio. Otherwise it is indicated altitude at
    /// the effective QNH minus minimumsBaro; for example, 1350 against 1200 gives 150.
    /// </summary>
    public int SortTextFile(ObdeTro.EFIS efis)
    {
      double num;
      if (!efis.minimumsIsRadio)
        num = (double) efis.indicatedAlt(PathTree.EditClient.altitude, PathTree.EditClient.FreeComponent, efis.effectiveQNHMillibar());
      else
        num = PathTree.EditClient.getRadioAlt;
      return (int) (num - (efis.minimumsIsRadio ? (double) efis.minimumRadio : (double) efis.minimumsBaro));
    }

    public bool IncreaseCommand()
    {
      return IncreaseCommand(fms.UnregisterPackage());
    }

    public bool IncreaseCommand(ObdeTro.EFIS efis)
    {
      return SortTextFile(efis) < 0;
    }

    /// <summary>
    /// True when less than 100 above minimums but not below them; 50 gives true and -10 gives
    /// false.
    /// </summary>
    public bool BuildSelection()
    {
      if (SortTextFile() < 100)
        return !IncreaseCommand();
      return false;
    }

    public bool EnableNetwork()
    {
      return EnableNetwork(fms.UnregisterPackage());
    }

    public bool EnableNetwork(ObdeTro.EFIS efis)
    {
      return SortTextFile(efis) > 125;
    }

    private void ConnectImage(ObdeTro.EFIS efis, ToolbarProvider.XmlFileFactory status)
    {
      // keywordsMap marks changed minimums, and the new values are stored so that the change is
      // flagged once.
      if (efis.minimumsBaro != status.propStoreLength || efis.minimumRadio != status.parentVersion)
      {
        status.keywordsMap = true;
        status.propStoreLength = efis.minimumsBaro;
        status.parentVersion = efis.minimumRadio;
      }
      bool flag = IncreaseCommand(efis);
      // managerLength holds the previous below-minimums result, so the alert fires only on the
      // transition and sets a deadline 2 seconds ahead.
      if (flag && !status.managerLength)
      {
        status.keywordsMap = status.activePath = status.dataAvailable = true;
        status.parentNames = DateTime.Now.AddSeconds(2.0);
      }
      status.managerLength = flag;
      // Once the deadline passes, the timed flag clears and MinValue again marks that no deadline
      // is pending.
      if (status.parentNames != DateTime.MinValue && DateTime.Now.Subtract(status.parentNames).TotalSeconds > 0.0)
      {
        status.parentNames = DateTime.MinValue;
        status.dataAvailable = false;
      }
      if (status.activePath && EnableNetwork(efis))
        status.activePath = false;
      // On the ground both alert flags are cleared every cycle.
      if (!PathTree.EditClient.onGround)
        return;
      status.dataAvailable = status.activePath = false;
    }

    public override void processSlow(double time )
    {
      ConnectImage(fms.CleanAction()[0], status[0]);
      ConnectImage(fms.CleanAction()[1], status[1]);
    }

    /// <summary>
    /// paraRaw must be 0 or 1. Without a latched alert this clears the minimums-changed flag; with
    /// one, it clears the alert and the timed flag instead.
    /// </summary>
    public void ResolveToolbar(int paraRaw)
    {
      if (!status[paraRaw].activePath)
      {
        status[paraRaw].keywordsMap = false;
      }
      else
      {
        status[paraRaw].dataAvailable = status[paraRaw].activePath = false;
      }
    }

    public sealed class XmlFileFactory
    {
      public int parentVersion;
      public int propStoreLength;
      public bool keywordsMap;
      public bool dataAvailable;
      public bool activePath;
      public bool managerLength;
      /// <summary>
      /// MinValue means no deadline is pending.
      /// </summary>
      public DateTime parentNames = DateTime.MinValue;
    }
  }
}
