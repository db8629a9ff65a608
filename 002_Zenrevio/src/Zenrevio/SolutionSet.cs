/*
 * Describes a fix built around an IVolatileWaypoint, with up to three ProcessProvider entries that
 * each hold a magnetic radial, a distance, or both. InsertNode runs only while the parentVersion
 * flag is set. It filters the route to USER, BEACON and COORDINATE items, finds the nearest abeam
 * point when dataAvailable is set, then clears the flag and has each provider place its point.
 * LoadMethod then packs the results into a CDUFixData, and SortDeployment builds a spoken prompt
 * from the aircraft's position.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreVio
{
  sealed class SolutionSet
  {
    public bool parentVersion;
    public IVolatileWaypoint propStoreLength;
    public bool dataAvailable;
    public double? activePath;
    public double? managerLength;
    public double? parentNames;
    public double? generatorAvailable;
    public ConfigInfo namesAvailable;
    /// <summary>
    /// Three slots, and empty slots are skipped everywhere.
    /// </summary>
    public SolutionSet.ProcessProvider[] keywordsMap = new SolutionSet.ProcessProvider[3];

    internal SolutionSet(IVolatileWaypoint wp)
    {
      propStoreLength = wp;
    }

    /// <summary>
    /// Returns null when there is no waypoint. A provider whose radial already has a position
    /// becomes a bearing line ending there. A radial without a position is drawn 400 units out in
    /// true direction, and its endpoints are stored flat as lat, lon, lat, lon in rList. Distances
    /// are collected separately from bearings.
    /// </summary>
    internal CDUFixData LoadMethod()
    {
      if (propStoreLength == null)
        return null;

      CDUFixData rc = new CDUFixData();
      rc.lat = propStoreLength.getLat();
      rc.lon = propStoreLength.getLon();
      List<CDUFixBearing> plannedList = new List<CDUFixBearing>();
      List<double> dList = new List<double>();
      List<double> rList = new List<double>();

      foreach (SolutionSet.ProcessProvider projBearing in keywordsMap)
      {
        if (projBearing != null)
        {
          if (projBearing.parentVersion.HasValue)
          {
            if (projBearing.activePath.HasValue)
            {
              CDUFixBearing bearingBut = new CDUFixBearing();
              bearingBut.bearing = projBearing.parentVersion.Value;
              bearingBut.endLat = projBearing.activePath.Value;
              // AddMenu sets activePath and managerLength together, so managerLength holds a value
              // here.
              bearingBut.endLon = projBearing.managerLength.Value;
              plannedList.Add(bearingBut);
            }
            else
            {
              double num1, num2;
              // The stored radial is magnetic, so it is converted to true at the fix position
              // before translate is called.
              float magdecl = (float)MagDec.instance.magneticToTrue(projBearing.parentVersion.Value, rc.lat, rc.lon); // uses current magnetic declination
              util.translate(rc.lat, rc.lon, (double)magdecl, 400, out num1, out num2);
              rList.Add(num1);
              rList.Add(num2);
            }
          }
          if (projBearing.propStoreLength.HasValue)
            dList.Add(projBearing.propStoreLength.Value);
        }
      }
      // parentNames and generatorAvailable are set alongside these two in CheckActivator.
      if (activePath.HasValue && managerLength.HasValue)
      {
        CDUFixBearing bearingModified = new CDUFixBearing();
        bearingModified.bearing = activePath.Value;
        bearingModified.endLat = parentNames.Value;
        bearingModified.endLon = generatorAvailable.Value;
        rc.abeam = bearingModified;
      }
      if (plannedList.Count > 0)
        rc.bearings = plannedList.ToArray();
      if (dList.Count > 0)
        rc.distances = dList.ToArray();
      if (rList.Count > 0)
        rc.radials = rList.ToArray();
      rc.name = propStoreLength.getName();
      rc.itemType = propStoreLength.getItemType();
      return rc;
    }

    /// <summary>
    /// Walks consecutive route items. For each leg it takes the foot of the perpendicular from the
    /// fix (calcAbeam) and compares the bearing from that foot to the fix with the bearings from
    /// the current and previous items. Opposite signs mean the foot lies between the two items. The
    /// closest such foot wins; its bearing plus 180, converted to magnetic, is the bearing from the
    /// fix to that point.
    /// </summary>
    private void CheckActivator(IEnumerable<BeldaLor.RouteItem> route)
    {
      double? prevLat = new double?();
      double? prevLon = new double?();
      double num1 = propStoreLength.getLat();
      double num2 = propStoreLength.getLon();
      double prevBearing = 0.0;
      double fromLat = 0.0;
      double fromLon = 0.0;
      // Only the distance is cleared. If no leg qualifies, LoadMethod still omits the abeam
      // because it needs both activePath and managerLength.
      managerLength = new double?();

      foreach (RouteItem w in route)
      {
        double trueBearing = util.trueBearing(w.lat, w.lon, num1, num2);
        // The first item only seeds the previous position and bearing.
        if (prevLat.HasValue && prevLon.HasValue)
        {
          double legBearing = util.trueBearing(prevLat.Value, prevLon.Value, w.lat, w.lon);
          util.calcAbeam(w.lat, w.lon, legBearing, num1, num2, out fromLat, out fromLon);
          double trueBearing1 = util.trueBearing(fromLat, fromLon, num1, num2);
          double num3 = util.headingDelta(trueBearing1, trueBearing);
          double num4 = util.headingDelta(trueBearing1, prevBearing);
          if (num3 < 0.0 && num4 > 0.0 || num3 > 0.0 && num4 < 0.0)
          {
            double num5 = util.distance(fromLat, fromLon, num1, num2);
            if (!managerLength.HasValue || managerLength.Value > num5)
            {
              activePath = new double?(MagDec.instance.trueToMagnetic(trueBearing1 + 180.0, num1, num2));
              managerLength = new double?(num5);
              parentNames = new double?(fromLat);
              generatorAvailable = new double?(fromLon);
              namesAvailable = PathTree.EditClient.navigation.fms.SortView(fromLat, fromLon);
            }
          }
        }
        prevBearing = trueBearing;
        prevLat = new double?(w.lat);
        prevLon = new double?(w.lon);
      }
    }

    internal void InsertNode(RouteItem[] route)
    {
      if (propStoreLength == null)
        return;
      // The flag makes each request compute once; it is cleared below after the abeam and provider
      // passes.
      if (!parentVersion)
        return;

      // A null route falls back to DialogDesigner.parentVersion instead of being filtered.
      IEnumerable<BeldaLor.RouteItem> routeFilt = route == null ? DialogDesigner.parentVersion : route.Where(w => w.itemType == BeldaLor.RouteItem.ItemTypeEnum.USER || w.itemType == BeldaLor.RouteItem.ItemTypeEnum.BEACON || w.itemType == BeldaLor.RouteItem.ItemTypeEnum.COORDINATE);
      if (dataAvailable && routeFilt != null)
        CheckActivator(routeFilt);
      parentVersion = false;
      foreach (SolutionSet.ProcessProvider proBearing in keywordsMap)
      {
        if (proBearing != null)
          proBearing.AddMenu(propStoreLength.getLat(), propStoreLength.getLon(), routeFilt);
      }
    }

    /// <summary>
    /// Returns null without a waypoint. The value held in trueBearing is the magnetic bearing from
    /// the fix to the aircraft. The distance uses the present position, and n1 formats it to one
    /// decimal, so 12.345 becomes 12.3.
    /// </summary>
    internal string SortDeployment()
    {
      if (propStoreLength == null)
        return null;
      string name = propStoreLength.getName();
      double lat = propStoreLength.getLat();
      double lon = propStoreLength.getLon();
      double[] pos = PathTree.EditClient.navigation.fms.RemoveOutline();
      double dist = util.distance(pos[0], pos[1], lat, lon);
      double trueBearing = MagDec.instance.trueToMagnetic(util.trueBearing(lat, lon, pos[0], pos[1]), lat, lon);
      return name + common.PAST_VOICE + string.Format("Cross {0} radial at {1:n1} miles?", (object)trueBearing, (object)dist) + common.FUTURE_VOICE;
    }

    /// <summary>
    /// Per-radial entry. It holds a magnetic radial and a distance as inputs, and the resulting
    /// lat/lon, the distance and radial to that point, and a ConfigInfo from SortView as outputs.
    /// </summary>
    public sealed class ProcessProvider
    {
      public double? parentVersion;
      public double? propStoreLength;
      public double? keywordsMap;
      public double? dataAvailable;
      public double? activePath;
      public double? managerLength;
      public ConfigInfo parentNames;

      /// <summary>
      /// Has three cases. With both radial and distance, the point is placed directly. With only a
      /// radial, it takes the first route leg the radial crosses. With only a distance, it takes
      /// the first leg that meets the distance circle around the fix.
      /// </summary>
      internal void AddMenu(double lat, double lon, IEnumerable<BeldaLor.RouteItem> route)
      {
        double refLat = 0.0;
        double refLon = 0.0;
        if (!this.parentVersion.HasValue && !this.propStoreLength.HasValue)
          return;

        if (this.parentVersion.HasValue && this.propStoreLength.HasValue)
        {
          util.translate(lat, lon, MagDec.instance.magneticToTrue(this.parentVersion.Value, lat, lon), this.propStoreLength.Value, out refLat, out refLon);
          activePath = new double?(refLat);
          managerLength = new double?(refLon);
          return;
        }
        Reference reference1 = new BeldaLor.Reference(lat, lon);
        Reference.Position radioFixPos = reference1.getPosition(lat, lon);
        if (route == null)
          return;
        // refLat/refLon start at 0,0, and the first item only seeds them. A leg qualifies when the
        // radial lies between the bearings to its two items and a third delta, of the leg bearing
        // against the previous item's bearing, has the matching sign.
        if (this.parentVersion.HasValue)
        {
          double radialBearing = MagDec.instance.magneticToTrue(this.parentVersion.Value, lat, lon);
          double? prevBearing = new double?();
          double crossLat = 0.0;
          double crossLon = 0.0;
          foreach (RouteItem w in route)
          {
            double trueBearing = util.trueBearing(w.lat, w.lon, lat, lon);
            if (prevBearing.HasValue)
            {
              double num1 = util.headingDelta(radialBearing, trueBearing);
              double num2 = util.headingDelta(radialBearing, prevBearing.Value);
              double legBearing = util.trueBearing(refLat, refLon, w.lat, w.lon);
              double num3 = util.headingDelta(legBearing, prevBearing.Value);
              if (num1 < 0.0 && num2 > 0.0 && num3 > 0.0 || num1 > 0.0 && num2 < 0.0 && num3 < 0.0)
              {
                if (!util.intersect(lat, lon, radialBearing, refLat, refLon, legBearing, ref crossLat, ref crossLon))
                  continue;
                activePath = new double?(crossLat);
                managerLength = new double?(crossLon);
                dataAvailable = new double?(util.distance(lat, lon, crossLat, crossLon));
                keywordsMap = this.parentVersion;
                break;
              }
            }
            refLat = w.lat;
            refLon = w.lon;
            prevBearing = new double?(trueBearing);
          }
        }
        else
        {
          Reference.Position radialPos = radioFixPos;
          Reference.Position crossPos = default(Reference.Position);
          foreach (RouteItem w in route)
          {
            Reference.Position reference2 = reference1.getPosition(w.lat, w.lon);
            double trueBearing = util.trueBearing(refLat, refLon, w.lat, w.lon);
            // USER items are not tested against the distance circle but still become the previous
            // point.
            if (w.itemType != RouteItem.ItemTypeEnum.USER)
            {
              if (radioFixPos.courseToDME(this.propStoreLength.Value, trueBearing, radialPos, ref crossPos))
              {
                double trueHeading1 = radialPos.trueHeading(crossPos);
                double trueHeading2 = reference2.trueHeading(crossPos);
                // A heading difference of more than 90° from the two leg ends to the crossing
                // means the crossing lies between them.
                if (Math.Abs(util.headingDelta(trueHeading1, trueHeading2)) > 90.0)
                {
                  dataAvailable = new double?(this.propStoreLength.Value);
                  keywordsMap = new double?(util.trueBearing(lat, lon, crossPos.lat, crossPos.lon));
                  keywordsMap = new double?((double) MagDec.instance.trueToMagnetic(keywordsMap.Value, lat, lon));
                  activePath = new double?(crossPos.lat);
                  managerLength = new double?(crossPos.lon);
                  break;
                }
              }
            }

            radialPos = reference2;
            refLat = w.lat;
            refLon = w.lon;
          }
        }
        // SortView runs only once a position has been found in one of the cases.
        if (!(this.activePath.HasValue && this.managerLength.HasValue))
          return;
        this.parentNames = PathTree.EditClient.navigation.fms.SortView(this.activePath.Value, this.managerLength.Value);
      }
    }
  }
}
