/*
 * Runs an alert system built on points placed ahead of the aircraft. A ServerProvider trigger
 * creates a SolutionContext at a position ahead once the radio altitude crosses its level. Each
 * instance registers with PathTree.EditClient and joins a static list, and InsertNode undoes both.
 * FormatXmlFile is the per-tick driver: it updates the mode and alert, arms a random trigger when
 * the gear comes down, clears triggers and points on the ground, and advances the pending trigger.
 * EditStream turns nearby points into triples that BatchBuildMethod and NavigateConnection read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ZenreVio;
using BeldaLor;

namespace ZenreVio
{
    class SolutionContext
    {
        public enum PWSAlert { none, caution, warningApproach, warningTakeoff }
        public enum PWSMode { inhibit, takeoff, approach }

        public double generatorAvailable;
        public double namesAvailable;
        /// <summary>
        /// Holds gearDown from the previous armed tick, so the random draw happens on the change to
        /// gear down rather than on every tick.
        /// </summary>
        static bool activePath = false;

        public SolutionContext(double parentVersion, double propStoreLength)
        {
            generatorAvailable = parentVersion;
            namesAvailable = propStoreLength;
            PathTree.EditClient.EnableNode(this);
            lock (SolutionContext.parentVersion) { SolutionContext.parentVersion.Add(this); }
        }

        /// <summary>
        /// Trigger set by CheckActivator; FormatXmlFile advances it in preference to dataAvailable.
        /// </summary>
        internal static ServerProvider keywordsMap;
        /// <summary>
        /// Trigger created at random by OrderMenuItem.
        /// </summary>
        internal static ServerProvider dataAvailable;
        private static List<SolutionContext> parentVersion = new List<SolutionContext>();
        /// <summary>
        /// Armed flag, cleared when OrderMenuItem runs and set again on the ground, so at most one
        /// random draw happens per flight.
        /// </summary>
        private static bool propStoreLength = true;
        public static PWSAlert managerLength = PWSAlert.none;
        public static PWSMode parentNames = PWSMode.inhibit;

        /// <summary>
        /// Replaces the pending trigger; disposing the old one removes the point it had already
        /// placed, if any.
        /// </summary>
        public static void CheckActivator(int parentVersion, bool propStoreLength)
        {
            if (keywordsMap != null) keywordsMap.Dispose();
            keywordsMap = new ServerProvider(parentVersion, propStoreLength);
        }

        public void InsertNode()
        {
            PathTree.EditClient.ProcessPackage(this);
            // The Contains check makes a second call leave the list unchanged.
            lock(parentVersion) { if(parentVersion.Contains(this)) { bool result = parentVersion.Remove(this); } }
        }

        public static void SortDeployment()
        {
            if (keywordsMap != null) keywordsMap.Dispose();
            keywordsMap = PcitureDictionary.parentVersion;
        }

        /// <summary>
        /// Returns true when the first airdata value is over 100 with the first radio altimeter
        /// under 50, or over 80 with it under 400. For example, 90 with 300 gives true and 90 with
        /// 450 gives false. A true result forces the alert to none.
        /// </summary>
        public static bool ToggleProject()
        {
            if (PathTree.EditClient.navigation.adirs.airdata.DisableDisk()[0] > 100)
                if (PathTree.EditClient.navigation.radioAltimeter.lrra[0].getValue < 50) return true;
            if (PathTree.EditClient.navigation.adirs.airdata.DisableDisk()[0] > 80)
                if (PathTree.EditClient.navigation.radioAltimeter.lrra[0].getValue < 400) return true;
            return false;
        }

        /// <summary>
        /// Mode changes work as follows. Inhibit becomes takeoff on the ground when any value from
        /// Print exceeds 50. Inhibit becomes approach in the air when any radio altimeter reads
        /// under 2300. Any other mode returns to inhibit on the ground, or when any radio altimeter
        /// reads 2300 or more. The early returns limit each call to one move out of inhibit.
        /// </summary>
        public static void GenerateStream()
        {
            if(parentNames == PWSMode.inhibit)
            {
                if(PathTree.EditClient.onGround)
                {
                    if(PathTree.EditClient.Print().Any(x => x > 50))
                    {
                        parentNames = PWSMode.takeoff;
                        return;
                    }
                }
            }
                    
            if(parentNames == PWSMode.inhibit)
            {
                if(!PathTree.EditClient.onGround)
                {
                    if(PathTree.EditClient.navigation.radioAltimeter.lrra.Any(x => x.getValue < 2300))
                    {
                        parentNames = PWSMode.approach;
                        return;
                    }
                }
            }

            if(parentNames != PWSMode.inhibit)
            {
                if (PathTree.EditClient.onGround || PathTree.EditClient.navigation.radioAltimeter.lrra.Any(x => x.getValue >= 2300)) parentNames = PWSMode.inhibit;
            }
        }

        public static void BatchBuildMethod()
        {
            var ps = EditStream();
            if(ps == null)
            {
                managerLength = PWSAlert.none;
                return;
            }

            if (ToggleProject() || parentNames == PWSMode.inhibit) { managerLength = PWSAlert.none; return; }


            // Every case returns, so only the first triple sets the alert: code 1 gives
            // warningTakeoff, 2 gives warningApproach, 3 gives caution, and 0 or -1 give none.
            for (int i = 0; i < ps.Length / 3; i++)
            {
                switch ((int)ps[i * 3 + 2])
                {
                    case 1:
                        managerLength = PWSAlert.warningTakeoff; 
                        return;
                    case 2:
                        managerLength =PWSAlert.warningApproach;
                        return;
                    case 3:
                        managerLength =PWSAlert.caution;
                        return;
                    default:
                        managerLength = PWSAlert.none;
                        return;
                }
            }
            // Reached when the array holds fewer than three values.
            managerLength = PWSAlert.none;
        }

        /// <summary>
        /// True when any in-range point is closer than 0.3, which is the distance EditStream codes
        /// as 0.
        /// </summary>
        public static bool NavigateConnection()
        {
            var ps = EditStream();
            if (ps == null) return false;

            for (int i = 0; i < ps.Length / 3; i++)
            {
                if (ps[i * 3 + 2] == 0) return true;
            }
            return false;
        }

        public static void OrderMenuItem()
        {
            propStoreLength = false;
            double radar = PathTree.EditClient.UncheckFile();

            // The draw fires when the random value is below the probability from UncheckFile; for
            // example, 0.2 against 0.3 creates a trigger. Cockpit setup item 73 reading 1 blocks
            // it.
            if (!(PathTree.parentVersion.NextDouble() >= radar) && OptionsOptions.DetachPciture.OrderMenuItem((ObdeTro.CockpitSetupItemsEnum)73) != 1)
            {
                // Next(600) gives 0 to 599, so the trigger level is 400 to 999. With false passed,
                // ServerProvider uses the 500 margin and the 2.5 offset.
                dataAvailable = new ServerProvider(400 + PathTree.parentVersion.Next(600), false);
            }
        }

        public static void FormatXmlFile()
        {
            PathTree tl = PathTree.EditClient;
            if (!tl.weatherRadar.pwsFail)
            {
                GenerateStream();
                BatchBuildMethod();
            }

            if (propStoreLength)
            {
                // Arms only in the air, on the tick the gear goes down with radio altitude below
                // 2500.
                if (!tl.onGround && !activePath)
                {
                    if (PathTree.EditClient.gearDown)
                    {
                        if (tl.getRadioAlt < 2500)
                        {
                            OrderMenuItem();
                        }
                    }
                }

                activePath = tl.gearDown;
            }

            if (tl.onGround)
            {
                propStoreLength = true;
                if (dataAvailable != null) { dataAvailable.Dispose(); dataAvailable = PcitureDictionary.parentVersion; }
                // On the ground, only a trigger that was below the aircraft when created is
                // dropped; one set above it stays for the climb.
                if (keywordsMap != null) { if (keywordsMap.BatchBuildStub) { keywordsMap.Dispose(); keywordsMap = PcitureDictionary.parentVersion; } }

                // Iterates a copy because InsertNode removes each point from the list.
                if(parentVersion.Count > 0) { lock(parentVersion) { foreach (var ss in new List<SolutionContext>(parentVersion)) ss.InsertNode(); } }
            }

            // Only one trigger advances per tick, and the CheckActivator one goes first.
            if (keywordsMap != null) keywordsMap.CloseDisk();
            else if (dataAvailable != null) dataAvailable.CloseDisk();
        }

        /// <summary>
        /// Each kept point adds three values: lat, lon and a code. Points more than 3 away or more
        /// than 25 degrees off the track are skipped.
        /// </summary>
        public static double[] EditStream()
        {
            if (parentVersion.Count == 0) return null;
            lock (parentVersion)
            {
                List<double> result = new List<double>();
                PathTree tl = PathTree.EditClient;
                double ptrack = tl.trueTrack;
                double plat = tl.latitude, plon = tl.longitude;
                foreach (var x in parentVersion)
                {

                    double distance = BeldaLor.util.distance(plat, plon, x.generatorAvailable, x.namesAvailable);
                    double headingError = Math.Abs(BeldaLor.util.headingDelta(BeldaLor.util.trueBearing(plat, plon, x.generatorAvailable, x.namesAvailable), ptrack));
                    if (distance > 3 || headingError > 25) continue;

                    double crossTrackError = BeldaLor.util.crossTrackError(plat, plon, ptrack, x.generatorAvailable, x.namesAvailable);
                    crossTrackError = crossTrackError < 0 ? crossTrackError * -1 : crossTrackError;

                    result.Add(x.generatorAvailable);
                    result.Add(x.namesAvailable);

                    // Distance under 0.3 gives code 0, and 0.3 up to 0.5 gives -1. From 0.5 to
                    // 1.5, a cross-track error over 0.25 gives 3; otherwise takeoff mode gives 1
                    // and any other mode 2. From 1.5 to 3 the code is 3, unless the point is on
                    // track in takeoff mode, which gives 1. For example, 1.0 away and 0.1 off
                    // track in approach mode gives 2, while 2.0 away gives 3.
                    if (distance < 0.5) result.Add(distance < 0.3 ? 0 : -1);
                    else if (distance < 1.5) result.Add(crossTrackError > 0.25 ? 3 : (parentNames == PWSMode.takeoff ? 1 : 2));
                    else result.Add(crossTrackError > 0.25 ? 3 : (parentNames == PWSMode.takeoff ? 1 : 3));


                }
                // When no point is in range, the value from ServerTable is returned instead of an
                // empty array.
                return result.Count == 0 ? ServerTable.parentVersion : result.ToArray();


            }
        }

    }
}
