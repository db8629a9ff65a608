/*
 * Maintains the current traffic picture for a TCAS display. Each feed method replaces the shared
 * intruder list under its lock, then rebuilds tcasData through LoadEditor. LoadEditor sorts every
 * intruder into other, proximate, traffic-advisory or resolution-advisory groups and picks an
 * advisory sense, using the threshold row that ViewPage chooses from radio altitude, TCAS mode and
 * barometric altitude. CleanDirectory can place one synthetic intruder relative to the own
 * aircraft, and the raw-byte feed advances it by dead reckoning and adds it to each frame. When
 * the panel's test condition holds, LoadEditor ignores the list and returns four fixed sample
 * targets.
 */
using BeldaLor;
using System;
using System.Collections.Generic;

namespace ZenreVio
{
    internal sealed class AssistantContext : CyvoTor.Element
    {
        /// <summary>
        /// Each row is one sensitivity level chosen by ViewPage. LoadEditor reads column 0 as the
        /// row's lower altitude bound, columns 1 and 2 as the traffic and resolution time limits,
        /// columns 3 and 4 as distance limits, and columns 5 and 6 as altitude-separation limits.
        /// </summary>
        private static double[][] thresholds;
        private TCASAircraft? injectedAircraft;
        public static double interval;
        private static AssistantContext _instance;
        private List<TCASAircraft> list = new List<TCASAircraft>();
        /// <summary>
        /// Holds the time of the last raw-byte feed; the time elapsed since then decides how far
        /// the injected target is moved.
        /// </summary>
        private DateTime prevFeed = DateTime.MinValue;

        private AssistantContext() : base(NetworkConverter.AttachTemplate(175194))
        {
        }

        public TCASData tcasData { get; private set; }

        public static AssistantContext instance => AssistantContext._instance ?? (AssistantContext._instance = new AssistantContext());

        /// <summary>
        /// Builds one synthetic intruder from the own aircraft's current position, track, altitude
        /// and ground speed; ViewControl(byte[]) later moves it and includes it in the frames it
        /// builds.
        /// </summary>
        public void CleanDirectory(int altitudeOffset, int bearingOffset, int distance)
        {
            double latitude;
            double longitude;
            double lat;
            double lon;
            double trueTrack = PathTree.EditClient.trueTrack;
            latitude = PathTree.EditClient.latitude;
            longitude = PathTree.EditClient.longitude;
            // Example: distance 5 and bearingOffset 90 put the target 5 units ahead along the true
            // track, then 5 units to the right of that point. Its heading is track + 270, back
            // along the second leg toward the point ahead. It flies at own ground speed with zero
            // vertical speed, and its stored distance from the own aircraft is about 7.07.
            util.translate(latitude, longitude, trueTrack, (double) distance, out lat, out lon);
            util.translate(lat, lon, trueTrack + bearingOffset, (double) distance, out lat, out lon);
            this.injectedAircraft = new TCASAircraft?(new TCASAircraft((float) lat, (float) lon, (float) PathTree.EditClient.altitude + altitudeOffset, 0.0f, (float) trueTrack + bearingOffset + 180f, (short) PathTree.EditClient.groundSpeedKTS, (float) util.distance(latitude, longitude, lat, lon), false, MenuItemDesigner.parentVersion));
            if (PathTree.EditClient.JoinDrive(this.injectedAircraft.Value))
                SelectionEventArgs.DisableDisk(ref this.injectedAircraft);
        }

        private int ViewPage()
        {
            PathTree editClient = PathTree.EditClient;
            float altitude = (float) editClient.altitude;
            int level = 0;
            // Level 0 also sets the flag that TCASData receives as ViewPage() == 0.
            if (editClient.getRadioAlt < 1000.0 || editClient.atcPanel.tcasMode.getState() == 3)
                level = 0;
            else if (editClient.getRadioAlt < 2350.0)
            {
                level = 1;
            }
            else
            {
                // From level 2, the loop stops at the first row whose lower bound is above the
                // barometric altitude, or steps back to the last row when no row is. Example with
                // a five-row table whose rows 2, 3 and 4 start at 0, 5000 and 10000 ft: at 7000 ft
                // the loop stops at 4, and at 12000 ft it reaches Length and returns 4.
                level = 2;
                while (level < AssistantContext.thresholds.Length && AssistantContext.thresholds[level][0] <= altitude)
                    ++level;
                if (level == AssistantContext.thresholds.Length)
                    --level;
            }
            return level;
        }

        private TCASData LoadEditor()
        {
            Reference.Position aPosition = default(Reference.Position);
            double closestTime = 0.0;
            double closestDistance = 0.0;
            List<TCASAircraft> otherTraffic = new List<TCASAircraft>();
            List<TCASAircraft> proximateTraffic = new List<TCASAircraft>();
            List<TCASAircraft> trafficAdvisories = new List<TCASAircraft>();
            List<TCASAircraft> resolutionAdvisories = new List<TCASAircraft>();
            PathTree editClient = PathTree.EditClient;
            // If AddDockingPane is false, the result carries no traffic and sense none, and the
            // flag built from !AddDockingPane is set.
            if (!editClient.atcPanel.AddDockingPane())
                return new TCASData(TCASRAEnum.none, otherTraffic.ToArray(), proximateTraffic.ToArray(), trafficAdvisories.ToArray(), resolutionAdvisories.ToArray(), this.ViewPage() == 0, !editClient.atcPanel.AddDockingPane(), editClient.atcPanel.tcasFailed, editClient.atcPanel.AddPane());
            // Own position here comes from the FMS, not from the EditClient latitude and longitude
            // used to place and range injected targets.
            double[] position = editClient.navigation.fms.RemoveOutline();
            float latitude = (float) position[0];
            float longitude = (float) position[1];
            float altitude = (float) editClient.altitude;
            float verticalSpeed = (float) editClient.verticalSpeed;
            float heading = (float) editClient.heading;
            // The reference is centred on the own aircraft, so every getPosition result below is
            // measured in the same local frame.
            Reference navRef = new Reference((double) latitude, (double) longitude);
            Reference.Position pos = navRef.getPosition((double) latitude, (double) longitude);
            double[] thresholds = AssistantContext.thresholds[this.ViewPage()];
            TCASRAEnum raSense = TCASRAEnum.none;
            // Test display: four sample targets, one per group, are placed 3.6 or 2.0 from the own
            // position at headings offset from own heading. They sit 1000 ft above, 200 ft above
            // and descending, 200 ft below and climbing, and 1000 ft below, and the sense stays
            // none.
            if (editClient.atcPanel.AddPane())
            {
                pos.courseToDME(2.0, PathTree.EditClient.heading - 90.0, pos, ref aPosition);
                pos.courseToDME(3.6, (double) (heading - 30f), pos, ref aPosition);
                otherTraffic.Add(new TCASAircraft((float) aPosition.lat, (float) aPosition.lon, altitude + 1000f, 0.0f, 0.0f, (short) 0, 3.6f, false, MenuItemDesigner.parentVersion));
                pos.courseToDME(3.6, (double) (heading + 30f), pos, ref aPosition);
                proximateTraffic.Add(new TCASAircraft((float) aPosition.lat, (float) aPosition.lon, altitude + 200f, -1000f, 0.0f, (short) 0, 3.6f, false, MenuItemDesigner.parentVersion));
                pos.courseToDME(2.0, (double) (heading - 90f), pos, ref aPosition);
                trafficAdvisories.Add(new TCASAircraft((float) aPosition.lat, (float) aPosition.lon, altitude - 200f, 1000f, 0.0f, (short) 0, 2f, false, MenuItemDesigner.parentVersion));
                pos.courseToDME(2.0, (double) (heading + 90f), pos, ref aPosition);
                resolutionAdvisories.Add(new TCASAircraft((float) aPosition.lat, (float) aPosition.lon, altitude - 1000f, 0.0f, 0.0f, (short) 0, 2f, false, MenuItemDesigner.parentVersion));
                return new TCASData(raSense, otherTraffic.ToArray(), proximateTraffic.ToArray(), trafficAdvisories.ToArray(), resolutionAdvisories.ToArray(), this.ViewPage() == 0, !editClient.atcPanel.AddDockingPane(), editClient.atcPanel.tcasFailed, editClient.atcPanel.AddPane());
            }
            // The feeds call LoadEditor while already holding this lock; Monitor locks are
            // reentrant on the same thread, so this nested lock does not block there.
            lock (this.list)
            {
                foreach (TCASAircraft intruder in this.list)
                {
                    Reference.Position intruderPosition = navRef.getPosition((double) intruder.lat, (double) intruder.lon);
                    double distance = pos.distance(intruderPosition);
                    // A positive value means the intruder is below; the vertical-range checks
                    // below depend on this sign.
                    double relativeAltitude = altitude - intruder.alt;
                    double closureRate = verticalSpeed - intruder.vs;
                    double closestTA = 0.0;
                    // Horizontal range states 1, 2 and 3 drop intruders beyond 5, 10 and 20; any
                    // other state keeps all of them.
                    if (editClient.atcPanel.horizontalRange.getState() != 1 || distance <= 5.0)
                    {
                        if (editClient.atcPanel.horizontalRange.getState() != 2 || distance <= 10.0)
                        {
                            if (editClient.atcPanel.horizontalRange.getState() != 3 || distance <= 20.0)
                            {
                                // Vertical range state 0 keeps intruders within 2700 ft either
                                // way, state 1 keeps up to 8700 ft above and 2700 ft below, and
                                // state 2 keeps up to 8700 ft below and 2700 ft above; other
                                // states apply no vertical limit.
                                if (editClient.atcPanel.verticalRange.getState() != 0 || relativeAltitude <= 2700.0 && relativeAltitude >= -2700.0)
                                {
                                    if (editClient.atcPanel.verticalRange.getState() != 1 || relativeAltitude <= 2700.0 && relativeAltitude >= -8700.0)
                                    {
                                        if (editClient.atcPanel.verticalRange.getState() != 2 || relativeAltitude <= 8700.0 && relativeAltitude >= -2700.0)
                                        {
                                            // From here on the separation is absolute, so
                                            // threshold comparisons ignore which aircraft is
                                            // higher; closestTA still uses the signed altitudes.
                                            relativeAltitude = Math.Abs(relativeAltitude);
                                            // With vertical speeds in feet per minute this gives
                                            // seconds to equal altitude: an intruder 600 ft above,
                                            // own climb 1200 ft/min and a level intruder give 60 *
                                            // 600 / 1200 = 30, and a negative value means the
                                            // aircraft are diverging. With zero closure it stays
                                            // 0, which passes the closestTA >= 0 tests below.
                                            if (closureRate != 0.0)
                                                closestTA = 60f * (intruder.alt - altitude) / closureRate;
                                            // Fills closestTime and closestDistance for the
                                            // horizontal closest point of approach, computed from
                                            // both tracks and speeds.
                                            pos.closestApproach(intruderPosition, editClient.trueTrack, editClient.groundSpeedKTS, (double) intruder.trueHeading, (double) intruder.groundSpeed, ref closestTime, ref closestDistance);
                                            bool resolution = false;
                                            bool traffic = false;
                                            bool noBearing = false;
                                            TCASAircraft advisory = intruder;
                                            // Gives the height of the own pitch line at the
                                            // intruder's range, using 6076 feet per nautical mile.
                                            double pitchHeight = Math.Tan((double) editClient.pitch * Math.PI / 180.0) * distance * 6076.0;
                                            // With the gear down, an intruder whose separation
                                            // exceeds 200 / distance plus that pitch height is
                                            // flagged noBearing. Only the advisory copy carries
                                            // the flag; intruders placed in the other or proximate
                                            // lists keep their original value.
                                            if (editClient.gearDown && relativeAltitude > 200.0 / distance + pitchHeight)
                                                noBearing = true;
                                            advisory.noBearing = noBearing;
                                            // A zero resolution time limit in the row turns off
                                            // resolution advisories at that level, leaving only
                                            // traffic advisories.
                                            if (thresholds[2] != 0.0)
                                            {
                                                // The first test fires when the intruder is already
                                                // inside both the distance and separation limits.
                                                // The second fires when it is projected to converge
                                                // within the time limit horizontally and, unless
                                                // already inside the separation limit, vertically
                                                // too.
                                                if (distance < thresholds[4] && relativeAltitude < thresholds[6])
                                                    resolution = true;
                                                else if ((relativeAltitude < thresholds[6] || closestTA >= 0.0 && closestTA < thresholds[2]) && closestTime >= 0.0 && closestTime < thresholds[2] && closestDistance < thresholds[4])
                                                    resolution = true;
                                            }
                                            if (!resolution)
                                            {
                                                if (distance < thresholds[3] && relativeAltitude < thresholds[5])
                                                    traffic = true;
                                                else if ((relativeAltitude < thresholds[5] || closestTA >= 0.0 && closestTA < thresholds[1]) && closestTime >= 0.0 && closestTime < thresholds[1] && closestDistance < thresholds[3])
                                                    traffic = true;
                                            }
                                            // Each resolution intruder overwrites raSense, so the
                                            // last one in list order decides it; an intruder
                                            // vertical speed beyond ±700 is checked first, then
                                            // relative altitude. A traffic advisory sets climb
                                            // only while no sense has been chosen, and a later
                                            // resolution still replaces it.
                                            if (resolution)
                                            {
                                                resolutionAdvisories.Add(advisory);
                                                if (intruder.vs > 700f)
                                                    raSense = altitude > intruder.alt ? TCASRAEnum.up : TCASRAEnum.reverse;
                                                else if (intruder.vs < -700f)
                                                    raSense = altitude < intruder.alt ? TCASRAEnum.down : TCASRAEnum.reduce;
                                                else if (altitude > intruder.alt)
                                                    raSense = TCASRAEnum.reduce;
                                                else
                                                    raSense = TCASRAEnum.reverse;
                                            }
                                            else if (traffic)
                                            {
                                                if (raSense == TCASRAEnum.none)
                                                    raSense = TCASRAEnum.climb;
                                                trafficAdvisories.Add(advisory);
                                            }
                                            else if (distance > 6.0 || relativeAltitude > 1200.0)
                                                otherTraffic.Add(intruder);
                                            else
                                                proximateTraffic.Add(intruder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // All three return paths build the same four trailing flags.
            return new TCASData(raSense, otherTraffic.ToArray(), proximateTraffic.ToArray(), trafficAdvisories.ToArray(), resolutionAdvisories.ToArray(), this.ViewPage() == 0, !editClient.atcPanel.AddDockingPane(), editClient.atcPanel.tcasFailed, editClient.atcPanel.AddPane());
        }

        /// <summary>
        /// Replaces the list contents under the lock, like the other feeds.
        /// </summary>
        internal void ViewControl(List<TCASAircraft> data)
        {
            lock (this.list)
            {
                this.list.Clear();
                this.list.AddRange((IEnumerable<TCASAircraft>) data);
                // Recomputing inside the lock keeps tcasData matched to the list contents just
                // stored.
                this.tcasData = this.LoadEditor();
            }
        }

        internal void ViewControl(byte[] data)
        {
            // Records start after a 128-byte header and are read every 40 bytes; a record whose
            // first four bytes are zero is treated as empty and skipped.
            int index = 128;
            lock (this.list)
            {
                this.list.Clear();
                if (this.injectedAircraft.HasValue)
                {
                    // Whether the injected target is added depends on QueueEditor.DisableDisk
                    // applied to prevFeed and DateTime.MinValue, which is the value prevFeed holds
                    // before the first raw frame.
                    if (QueueEditor.DisableDisk(this.prevFeed, DateTime.MinValue))
                    {
                        // While FormatTextFile is true the target keeps its last position, but it
                        // is still added to the frame.
                        if (!PathTree.EditClient.FormatTextFile)
                        {
                            double lat = this.injectedAircraft.Value.lat;
                            double lon = this.injectedAircraft.Value.lon;
                            double trueHeading = (double) this.injectedAircraft.Value.trueHeading;
                            double totalHours = DateTime.Now.Subtract(this.prevFeed).TotalHours;
                            double groundSpeed = (double) this.injectedAircraft.Value.groundSpeed;
                            double newLat;
                            double newLon;
                            // Dead reckoning moves the target by elapsed hours times ground speed:
                            // at 300 with 2 s between frames it moves 300 * 2 / 3600 ≈ 0.167 along
                            // its heading. Its distance to the own aircraft is then recomputed
                            // from the new point.
                            util.translate(lat, lon, trueHeading, totalHours * groundSpeed, out newLat, out newLon);
                            float distance = (float) util.distance(PathTree.EditClient.latitude, PathTree.EditClient.longitude, newLat, newLon);
                            this.injectedAircraft = new TCASAircraft?(new TCASAircraft((float) newLat, (float) newLon, this.injectedAircraft.Value.alt, this.injectedAircraft.Value.vs, this.injectedAircraft.Value.trueHeading, this.injectedAircraft.Value.groundSpeed, distance, false, MenuItemDesigner.parentVersion));
                        }
                        this.list.Add(this.injectedAircraft.Value);
                    }
                }
                // The stamp is taken before parsing, so the next frame's movement covers the time
                // between frame starts.
                this.prevFeed = DateTime.Now;
                while (index < data.Length)
                {
                    if (BitConverter.ToInt32(data, index) != 0)
                    {
                        // Any read failure, such as a record cut short by the end of the buffer,
                        // ends parsing, and the records already added stay in the list.
                        try
                        {
                            float latitude = BitConverter.ToSingle(data, index + 4);
                            float longitude = BitConverter.ToSingle(data, index + 8);
                            float altitude = BitConverter.ToSingle(data, index + 12);
                            // Heading arrives as a 16-bit value scaled to degrees: 16384 gives 360
                            // * 16384 / 65535 ≈ 90.0.
                            float heading = 360 * BitConverter.ToInt16(data, index + 16) / 65535f;
                            short groundSpeed = BitConverter.ToInt16(data, index + 18);
                            float verticalSpeed = (float) BitConverter.ToInt16(data, index + 20);
                            this.list.Add(new TCASAircraft(latitude, longitude, altitude, verticalSpeed, heading, groundSpeed, (float) util.distance((double) latitude, (double) longitude, PathTree.EditClient.latitude, PathTree.EditClient.longitude), false, MenuItemDesigner.parentVersion));
                        }
                        catch
                        {
                            //bad data, ignore
                            break;
                        }
                    }

                    index += 40;
                }
                // The list now holds the injected target, when it was added, plus every parsed
                // record, and the picture is rebuilt from it.
                this.tcasData = this.LoadEditor();
            }
        }

        /// <summary>
        /// Works like the list overload of ViewControl: the new frame replaces the list and
        /// tcasData is rebuilt before the lock is released.
        /// </summary>
        internal void CleanDeployment(List<TCASAircraft> newFrame)
        {
            lock (this.list)
            {
                this.list.Clear();
                this.list.AddRange((IEnumerable<TCASAircraft>) newFrame);
                this.tcasData = this.LoadEditor();
            }
        }

        /// <summary>
        /// Mutable holder for one traffic target's fields; LoadMethod refills it, and
        /// SearchConnection turns it into a TCASAircraft.
        /// </summary>
        public sealed class PartitionSettings
        {
            public float latitude;
            public float longitude;
            public float altitude;
            public float vs;
            public float heading;
            public short groundSpeed;
            public float distance;
            public string callsign;

            /// <summary>
            /// Leaves callsign null until LoadMethod sets it.
            /// </summary>
            public PartitionSettings(float latitude, float longitude, float altitude, float vs, float heading, short groundSpeed, float distance)
            {
                this.latitude = latitude;
                this.longitude = longitude;
                this.altitude = altitude;
                this.vs = vs;
                this.heading = heading;
                this.groundSpeed = groundSpeed;
                this.distance = distance;
            }

            /// <summary>
            /// Passes callsign as the last TCASAircraft argument, where the other builders in this
            /// class pass MenuItemDesigner.parentVersion.
            /// </summary>
            public TCASAircraft SearchConnection() => new TCASAircraft(this.latitude, this.longitude, this.altitude, this.vs, this.heading, this.groundSpeed, this.distance, false, this.callsign);

            /// <summary>
            /// Overwrites every field, including callsign, so one instance can be refilled for
            /// another target.
            /// </summary>
            internal void LoadMethod(
              float latitude,
              float longitude,
              float altitude,
              float vs,
              float heading,
              short groundSpeed,
              float distance,
              string callsign)
            {
                this.latitude = latitude;
                this.longitude = longitude;
                this.altitude = altitude;
                this.vs = vs;
                this.heading = heading;
                this.groundSpeed = groundSpeed;
                this.distance = distance;
                this.callsign = callsign;
            }
        }
    }
}
