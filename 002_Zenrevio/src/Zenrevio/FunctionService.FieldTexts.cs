/*
 * Builds the display strings for individual fields from the flight state held in keywordsMap and
 * from the objects reachable through PathTree.EditClient. Most methods return null when the source
 * value is absent, and some return a dash placeholder instead. Several take a field key as
 * parentVersion and parse it, either by its second space-separated word or by the single digit
 * after '[', to pick a case or an array slot. The string overload of CopyAspect calls the out
 * overload to get a target position, then measures bearing and distance to it from the position
 * given by RemoveOutline.
 */
using System;
using System.ServiceModel;

using CyvoTor;
using ObdeTro;
namespace ZenreVio
{
  sealed partial class FunctionService : ICDUGlobal, PaneEditor
  {
    /// <summary>
    /// Maps a page key to a HideDevice index from 0 to 6, where each starred variant takes the
    /// index after its plain form; any other key gives null.
    /// </summary>
    internal string
      SortDevice(string parentVersion)
    {
      switch (parentVersion)
      {
        case "PERF INIT":
          return PathTree.EditClient.HideDevice(0);
        case "PERF INIT*":
          return PathTree.EditClient.HideDevice(1);
        case "PERF TAKEOFF":
          return PathTree.EditClient.HideDevice(2);
        case "PERF TAKEOFF*":
          return PathTree.EditClient.HideDevice(3);
        case "PERF APPR":
          return PathTree.EditClient.HideDevice(4);
        case "PERF APPR*":
          return PathTree.EditClient.HideDevice(5);
        case "PERF GO AROUND":
          return PathTree.EditClient.HideDevice(6);
      }
      return null;
    }

    internal string
      ShowCommand()
    {
      // The heading gets a leading slash only when present, and the slope is shown with two
      // decimals, so 1.5 with heading 90 gives "1.50 /90"; with both null the result is a single
      // space.
      string runwayHeadingString = keywordsMap.runwayHeading == null ? "" : string.Format("/{0}", keywordsMap.runwayHeading);
      return (keywordsMap.runwaySlope == null ? "" : string.Format("{0:0.00}", keywordsMap.runwaySlope.Value)) + " " + runwayHeadingString;
    }

    internal string
      ToggleSelection()
    {
      return keywordsMap.runwayWind == null ? "---" : keywordsMap.runwayWind.ToString();
    }

    internal string
      FreeComponent()
    {
      string climbDerateString;

      // Only CLB1 and CLB2 get their own labels, and every other value falls to "OFF".
      switch (keywordsMap.climbDerate)
      {
        case ThrustLimitEnum.CLB1:
          climbDerateString = "CLB 1";
          break;
        case ThrustLimitEnum.CLB2:
          climbDerateString = "CLB 2";
          break;
        default:
          climbDerateString = "OFF";
          break;
      }

      // PathTree.firstLine selects between the thrust-reduction text and the combined derate and
      // acceleration text.
      if (PathTree.firstLine)
      {
        // The format {0,5:####0} right-aligns to width 5 with no decimals, so 1500 becomes "
        // 1500".
        return keywordsMap.thrustReduction == null ? "------FT*" : string.Format("TO R / ALT={0,5:####0}FT*", keywordsMap.thrustReduction);
      }
      else
      {
        return "T.O.DERATE" + climbDerateString + "T.O.SHIFT" + (keywordsMap.accelHeight == null ? "--FT/----" : string.Format("ACCEL ALT={0,5:####0}FT", keywordsMap.accelHeight));
      }
    }

    internal string
      UncheckDrive(bool parentVersion)
    {
      // True reads eoAccelHeight and false reads accelHeight; only the false placeholder carries
      // the trailing asterisk.
      if (parentVersion)
      {
        return keywordsMap.eoAccelHeight == null ? "------FT" : string.Format("ACCEL ALT={0,5:####0}FT", keywordsMap.eoAccelHeight);
      }
      else
      {
        return keywordsMap.accelHeight == null ? "------FT*" : string.Format("ACCEL ALT={0,5:####0}FT", keywordsMap.accelHeight);
      }
    }

    internal string
      OpenAspect()
    {
      return keywordsMap.restoreHeight == null ? "-----FT" : string.Format("{0,5:####0}FT", keywordsMap.restoreHeight.Value);
    }

    internal string
      IncreaseGroup()
    {
      // An empty result becomes null, so callers test a single absent value.
      string s = PathTree.EditClient.ConnectImage();
      return string.IsNullOrEmpty(s) ? null : s;
    }

    internal ObdeTro.FlightPhaseEnum
      ViewToolbar()
    {
      // The inCruiseDescent flag overrides whatever flightPhase holds.
      return keywordsMap.inCruiseDescent ? FlightPhaseEnum.CruiseDescent : keywordsMap.flightPhase;
    }

    internal string
      CopyServer()
    {
      double tt, dist;

      // The out values are filled before ReduceServer decides whether the line is shown at all.
      PathTree.EditClient.navigation.navPerformance.ProcessPage(out tt, out dist);
      if (PathTree.EditClient.navigation.navPerformance.ReduceServer())
        return string.Format("T/T = {0} DISTANCE = {1}", tt, dist);

      return null;
    }

    internal string
      InsertCondition()
    {
      // Gives an empty string for every InsertDatabase value except 3, which gives null.
      return PathTree.EditClient.InsertDatabase != 3 ? "" : null;
    }

    internal string
      ResolvePackage()
    {
      // Codes 0 to 2 map to fixed, space-padded labels, and any other code falls back to
      // messageHandle.
      switch (PathTree.EditClient.InsertDatabase)
      {
        case 0:
          return " DEPARTURE";
        case 1:
          return "  ARRIVAL";
        case 2:
          return "   APPR*";
        default:
          return messageHandle;
      }
    }

    internal string
      ShowEmulator()
    {
      BeldaLor.Weight lw;

      // Null only when both sources are missing; otherwise landWeight wins, and failing that
      // activePath is added to fuelWeight().
      if (keywordsMap.landWeight == null && keywordsMap.viewPerfInit.activePath == null)
        return null;

      lw = keywordsMap.landWeight == null ? keywordsMap.viewPerfInit.activePath.Value + PathTree.EditClient.fuelWeight() : keywordsMap.landWeight.Value;

      // The converted weight is divided by 1000 and shown with one decimal in width 8, using
      // Util.floatFormat as the format provider.
      return string.Format(CyvoTor.Util.floatFormat, "LANDING WEIGHT={0,8:0.0}KG", OptionsOptions.DetachPciture.GenerateStream(lw) / 1000d);
    }

    internal string
      GenerateBuilder(string parentVersion)
    {
      // Reads only the one character after the first '[', so "X[3]" gives 3; a key without '[' or
      // with a non-digit there throws.
      int blockNum = int.Parse(parentVersion.Split('[')[1].Substring(0, 1));

      if (PathTree.EditClient.syncObjectMap[blockNum] == null)
        return null;

      return OptionsOptions.DetachPciture.GenerateStream(PathTree.EditClient.syncObjectMap[blockNum].Value).ToString();
    }

    internal string
      ExtractIcon()
    {
      return PathTree.EditClient.navigation.adirs.EditClient();
    }

    internal string
      CloneDisk(string parentVersion)
    {
      StubToken navPerformance = PathTree.EditClient.navigation.navPerformance;

      // The second space-separated word picks the case, so a key with no space throws.
      switch (parentVersion.Split(' ')[1])
      {
        case "LAT":
          double lat, lon;
          navPerformance.ProcessPage(out lat, out lon);
          // When OrderCommand is false, the value is wrapped in "{0}" and "{1}DEV"; these braces
          // stay literal because they arrive as an argument, not as part of the format.
          return string.Format("{0} {1}",
            navPerformance.OrderCommand(false) ? lat.ToString("0.00") : "{0}" + lat.ToString("0.00") + "{1}DEV",
            lon);

        case"LON":
          double lon1, lat1;
          navPerformance.CopyActivator(out lon1, out lat1);
          return string.Format("{0} {1}",
            (navPerformance.OrderCommand(true) ? lon1.ToString() : "{0}" + lon1.ToString() + "{1}DEV").PadLeft(3),
            lat1.ToString().PadLeft(3));
        case "LATITUDE":
          double lat2, dummy2;
          navPerformance.ProcessPage(out lat2, out dummy2);
          return lat2.ToString("0.00");
        case "LONGITUDE":
          double lon2, dummy3;
          navPerformance.CopyActivator(out lon2, out dummy3);
          return lon2.ToString();
        case "RNP-AR":
          return navPerformance.RNPString;
      }
      return null;
    }

    internal void
      CopyAspect(string parentVersion, out double? length, out double? eta)
    {
      // Both outputs start as null, so an unmatched key leaves them null.
      length = eta = null;
      switch (parentVersion.Split(' ')[1])
      {
        case "ACTUAL":
          // ACTUAL reads slots 0 and 1 of the AllocateReference array and PREDICTED reads slots 2
          // and 3; each case makes its own call.
          double[] nextPrinciple = keywordsMap.AllocateReference();
          length = nextPrinciple[0];
          eta = nextPrinciple[1];
          break;
        case "PREDICTED":
          double[] prediction = keywordsMap.AllocateReference();
          length = prediction[2];
          eta = prediction[3];
          break;
        case "WPT":
          // The last argument is 1 for the waypoint keys and 0 for the airport keys.
          PathTree.EditClient.navigation.PrintDirectory(out length, out eta, 1);
          break;
        case "APT":
          PathTree.EditClient.navigation.PrintDirectory(out length, out eta, 0);
          break;
        case "WPT2":
          PathTree.EditClient.navigation.adirs.JoinEditor(out length, out eta, 1);
          break;
        case "APT2":
          PathTree.EditClient.navigation.adirs.JoinEditor(out length, out eta, 0);
          break;
        case "LAT2":
          PathTree.EditClient.navigation.DetachWindow(out length, out eta);
          break;
      }
    }

    internal bool TestFunction()
    {
      // True while the current local time is earlier than parentNames.
      return DateTime.Now.CompareTo(parentNames) < 0;
    }

    internal string
      CopyAspect(string parentVersion)
    {
      double? length;
      double? eta;
      length = eta = null;

      // Slots 0 and 1 are the origin pair passed to both the bearing and the distance calculation.
      double[] size = keywordsMap.RemoveOutline();
      CopyAspect(parentVersion, out length, out eta);
      // Text is produced only when the key yielded both target values.
      if (length != null && eta != null)
      {
        double bearing = BeldaLor.util.trueBearing(size[0], size[1], length.Value, eta.Value);
        double dist = BeldaLor.util.distance(size[0], size[1], length.Value, eta.Value);

        string retrieve = String.Format("{0,3}°", bearing) + BeldaLor.util.formatDistance(dist) + "NM";
        // When this key is the armed one, the text gets "TT" and "°C" and is labelled VIA; LAT2
        // keys put the label in front and all others put it after.
        if (keywordsMap.armedPositionShift == parentVersion)
        {
          retrieve = "TT " + retrieve + "°C";
          return parentVersion.EndsWith("LAT2") ? "VIA" + retrieve : retrieve + "VIA";
        }
        else
        {
          return parentVersion.EndsWith("LAT2") ? "DIRECT TO:" + retrieve : retrieve + "TO";
        }
      }

      return null;
    }

    internal string
      RegisterTemplate(string parentVersion)
    {
      // Digits 0 to 4 index alternates and 5 upward index nearestAirports offset by 5, so "[7]"
      // reads nearestAirports[2].
      int buffer = int.Parse(parentVersion.Split('[')[1].Substring(0, 1));
      AddinTable seg = buffer < 5 ? keywordsMap.alternates[buffer] : keywordsMap.nearestAirports[buffer - 5];

      double[] size = keywordsMap.RemoveOutline();
      if(seg == null)
        return null;

      // The text before '[' is split once at its first space, so "X NEAREST APT[2]" switches on
      // "NEAREST APT".
      switch (parentVersion.Split('[')[0].Split(new[] { ' ' }, 2)[1])
      {
        case "NEAREST":
          return seg.parentVersion.icao.PadRight(6) + (seg.propStoreLength ? "NRST APT" : "NRST SEL");
        case "NEAREST ALT":
          return seg.SortDeployment();
        case "NEAREST APT":
          return seg.GenerateStream();

        case "NEAREST APT*":
          // The starred keys return "" or null only as a present or absent flag, not as visible
          // text.
          return seg.propStoreLength ? "" : null;

        case "NEAREST SEL":
          return seg.SearchConnection();

        case "NEAREST SEL*":
          return seg.activePath == null ? null : "";

        case "NEAREST TIMER":
          return seg.LoadMethod();

        case "NEAREST TIMER*":
          return seg.FormatXmlFile();

        case "NEAREST TRACK*":
          string intToString = BeldaLor.util.formatDistance(seg.BatchBuildMethod(size[0], size[1]));
          // Without seg.keywordsMap the distance gets the same literal DEV markers as CloneDisk.
          return seg.keywordsMap.HasValue ? intToString : "{0}" + intToString + "{1}DEV";
      }
      return null;
    }

    internal string
      QuoteCommand(int parentVersion, bool propStoreLength)
    {
      OptionsCollection.PluginEditor items = PathTree.EditClient.navigation.fms.routes[0].ToggleProject;
      // Null when the first route has no leg list or parentVersion is beyond its count.
      if (items == null || items.namesInitialized == null || items.namesInitialized.Count <= parentVersion)
        return null;

      Leg leg = items.namesInitialized[parentVersion];

      return propStoreLength ? leg.displayString : leg.ETAStringLong;
    }

    internal string
      AttachMenu()
    {
      // Requires both values and a positive distance, so a zero or passed top of descent shows
      // nothing.
      if (keywordsMap.milesToTOD == null || keywordsMap.etaTOD == null || keywordsMap.milesToTOD <= 0.0)
        return null;

      // Math.Round rounds to even by default, so 12.5 NM shows as 12.
      return Leg.FormatETAStringLong(keywordsMap.etaTOD.Value) + " " +
        Math.Round(keywordsMap.milesToTOD.Value) + "NM TO T/D";
    }
  }
}
