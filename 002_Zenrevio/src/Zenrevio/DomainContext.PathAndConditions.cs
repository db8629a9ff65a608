/*
 * Builds turn geometry into a flight path and answers a set of flight-state questions for
 * DomainContext. RegisterTemplate copies leg data onto the route items and flags the virtual items
 * that fall in the band set by the aircraft's track. Between consecutive straight segments it
 * inserts TurnTo items and returns the path items followed by the virtual ones. QuoteCommand and
 * AttachMenu turn route distances into a VNAV figure and an ETA, and UpdateDeployment builds an
 * XML status element. The short predicates read shared instance state: flightModes slots, vSpeeds,
 * flags and PathTree.EditClient airspeed, bank and altitude.
 */
using log4net;
using Newtonsoft.Json;
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;

namespace ZenreVio
{
    #region VNAV helper class

    internal sealed partial class DomainContext : Element
    {
        /// <summary>
        /// Returns routeItems unchanged when there are fewer than two harmonic items. Otherwise
        /// returns a new list of the harmonic items, with TurnTo and intercept items inserted
        /// between them, followed by the virtual items. The filtered lists hold the same RouteItem
        /// objects, so field changes such as isOffset, includeInVSD and moved lat/lon also show
        /// through the caller's routeItems.
        /// </summary>
        private List<RouteItem> RegisterTemplate(List<RouteItem> routeItems, List<Leg> legs)
        {
            // These scratch values are only filled by the ref calls to util.intersect and
            // util.afterTurn further down, and are reused from one turn to the next.
            double centerLat = 0.0;

            double centerLon = 0.0;

            double turnExitLat = 0.0;

            double turnExitLon = 0.0;

            double turnCenterLat = 0.0;

            double turnCenterLon = 0.0;

            double turnRadius = 0.0;

            double interceptLat = 0.0;

            double interceptLon = 0.0;

            // Index 0 is used as latitude and index 1 as longitude in every call below.
            double[] position = RemoveOutline();

            double[] abeamHeadings = PathTree.EditClient.EnableNetwork();

            double trueTrack = PathTree.EditClient.trueTrack;

            // Builds reference points 1.0 away on each side, perpendicular to the current track,
            // so each virtual item can be tested against a heading from both sides.
            util.translate(position[0], position[1], trueTrack - 90.0, 1.0, out double leftLat, out double leftLon);

            util.translate(position[0], position[1], trueTrack + 90.0, 1.0, out double rightLat, out double rightLon);

            abeamHeadings[0] += trueTrack;

            abeamHeadings[1] += trueTrack;

            // Items whose speedIndex is at or beyond legs.Count get false rather than throwing.
            for (int i = 0; i < routeItems.Count; i++)
            {
                RouteItem routeItem = routeItems[i];

                bool isOffset;

                if (legs.Count > routeItems[i].speedIndex)
                {
                    isOffset = legs[routeItems[i].speedIndex].isOffset;
                }
                else
                {
                    isOffset = false;
                }

                routeItem.isOffset = isOffset;
            }

            List<RouteItem> list = routeItems.Where((RouteItem r) => r.isHarmonic).ToList();

            List<RouteItem> list2 = routeItems.Where((RouteItem r) => r.isVirtual).ToList();

            foreach (RouteItem item in list2)
            {
                // Unlike the loop above, this indexes legs without a range check, so each virtual
                // item's speedIndex must be a valid leg index.
                Leg leg = legs[item.speedIndex];

                double leftBearing = util.trueBearing(leftLat, leftLon, item.lat, item.lon);

                double rightBearing = util.trueBearing(rightLat, rightLon, item.lat, item.lon);

                double leftDelta = util.headingDelta(leftBearing, abeamHeadings[0]);

                double rightDelta = util.headingDelta(rightBearing, abeamHeadings[1]);

                bool includeInVSD;

                // The item is in the band when its offsets from the two headings have opposite
                // signs and it lies within 90 degrees of the left heading. For example, leftDelta
                // 20 and rightDelta -15 give -300 < 0 with |20| < 90, so the item is included.
                // Items on the first leg (speedIndex 0) are always excluded.
                if (leftDelta * rightDelta < 0.0 && Math.Abs(leftDelta) < 90.0)
                {
                    includeInVSD = item.speedIndex > 0;
                }
                else
                {
                    includeInVSD = false;
                }

                item.includeInVSD = includeInVSD;

                item.vnavAltType = leg.altType;

                // The constraint is copied only when altType is non-zero and an altitude is
                // present. Otherwise vnavAltString and vnavAlt keep whatever values they already
                // had.
                if (leg.altType != 0)
                {
                    if (leg.alt.HasValue)
                    {
                        item.vnavAltString = leg.altString;

                        item.vnavAlt = leg.alt;
                    }
                }
            }

            if (list.Count < 2)
            {
                return routeItems;
            }

            // The previous point starts at routeItems[0], not list[0], and the walk starts at list
            // index 1.
            double prevLat = routeItems[0].lat;

            double prevLon = routeItems[0].lon;

            bool prevIsVirtual = false;

            double prevCourse = 0.0;

            double prevDistance = 0.0;

            // Starts at 160 and is only replaced once an item has speedIndex > 0. It then takes
            // the preceding leg's actual ground speed, or 220 when that is null, and carries
            // forward to later items.
            double groundSpeed = 160.0;

            List<RouteItem> list3 = new List<RouteItem>();

            int j = 1;

            while (j < list.Count)
            {
                double lat = list[j].lat;

                double lon = list[j].lon;

                // Reverses the bearing from the current point back to the previous one; for
                // example, a back-bearing of 270 gives (270 + 180) % 360 = 90.
                double course = (util.trueBearing(lat, lon, prevLat, prevLon) + 180.0) % 360.0;

                double legDistance = util.distance(prevLat, prevLon, lat, lon);

                // A segment shorter than 0.1 reuses the previous course if one exists. Otherwise
                // the point is skipped entirely, and the previous point, course and distance stay
                // as they were.
                if (legDistance < 0.1)
                {
                    if (prevCourse > 1.0)
                    {
                        course = prevCourse;
                    }
                    else
                    {
                        j++;

                        continue;
                    }
                }

                int speedIndex = list[j].speedIndex;

                if (speedIndex > 0)
                {
                    groundSpeed = legs[speedIndex - 1]._actGroundSpeed ?? 220.0;
                }

                bool missedApproach = legs[speedIndex]._missedApproach == true;

                // This local flag marks a straight segment that does not follow a path break, and
                // is distinct from RouteItem.isVirtual.
                bool isVirtual = list[j].itemType == RouteItem.ItemTypeEnum.StraightPathTo && list[j - 1].itemType != RouteItem.ItemTypeEnum.PathBreak;

                bool flyOver = list[j - 1].flyOver;

                // Turns are only built where two qualifying straight segments meet; turns of 5
                // degrees or less are left as plain corners.
                if (prevIsVirtual && isVirtual && legDistance > 0.0)
                {
                    double turnAngle = util.headingDelta(course, prevCourse);

                    if (Math.Abs(turnAngle) > 5.0)
                    {
                        double anticipation = util.turnAnticipation(turnAngle, groundSpeed, 25.0);

                        // The turn is only built if its anticipation fits inside the new segment
                        // or that segment is longer than 5. When the anticipation exceeds the
                        // previous segment, it is recomputed with 30.0 in place of 25.0.
                        if (anticipation < legDistance || legDistance > 5.0)
                        {
                            if (anticipation > prevDistance)
                            {
                                anticipation = util.turnAnticipation(turnAngle, groundSpeed, 30.0);
                            }

                            double startLat;

                            double startLon;

                            // Single-arc case: the start point moves back along the previous
                            // course by the anticipation and the end point moves forward along the
                            // new course. The arc centre is where the perpendiculars through both
                            // points cross. It requires a positive anticipation that fits the
                            // previous segment and no fly-over.
                            if ((list[j - 1].isVirtual || anticipation <= util.minimumWaypointApproach(groundSpeed)) && anticipation > 0.0 && anticipation <= prevDistance && !flyOver)
                            {
                                util.translate(prevLat, prevLon, prevCourse, -anticipation, out startLat, out startLon);

                                util.translate(prevLat, prevLon, course, anticipation, out double endLat, out double endLon);

                                util.intersect(startLat, startLon, prevCourse + 90.0, endLat, endLon, course + 90.0, ref centerLat, ref centerLon);

                                double radius = util.distance(centerLat, centerLon, endLat, endLon);

                                RouteItem turnItem = new RouteItem(RouteItem.ItemTypeEnum.TurnTo, endLat, endLon, null, (float)prevCourse, (float)course, (float)radius, null, null, speedIndex, missedApproach);

                                // Moving the previous item to the arc start makes its straight
                                // segment end exactly where the inserted turn begins.
                                list[j - 1].lat = startLat;

                                list[j - 1].lon = startLon;

                                // Splits the distance around the corner; for example, vnavMiles 40
                                // and anticipation 2 give 38 on the shortened item and 42 on the
                                // new turn.
                                if (list[j - 1].vnavMiles.HasValue)
                                {
                                    turnItem.vnavMiles = list[j - 1].vnavMiles + anticipation;

                                    list[j - 1].vnavMiles = list[j - 1].vnavMiles - anticipation;
                                }

                                // Post-increment inserts before the current item and leaves j
                                // pointing at it again.
                                list.Insert(j++, turnItem);
                            }
                            else
                            {
                                // Two-turn intercept case. A fly-over starts the turn at the
                                // waypoint itself. Otherwise the turn starts 1.0 back along the
                                // previous course, or at the previous segment's start when the
                                // anticipation exceeds that segment but stays under
                                // minimumWaypointApproach.
                                if (flyOver)
                                {
                                    startLat = prevLat;

                                    startLon = prevLon;
                                }
                                else
                                {
                                    double offset = -1.0;

                                    if (anticipation > prevDistance)
                                    {
                                        if (anticipation < util.minimumWaypointApproach(groundSpeed))
                                        {
                                            offset = -prevDistance;
                                        }
                                    }

                                    util.translate(prevLat, prevLon, prevCourse, offset, out startLat, out startLon);
                                }

                                string turnDirection = turnAngle < 0.0 ? NetworkConverter.AttachTemplate(50152) : NetworkConverter.AttachTemplate(36848);

                                // Tries intercept angles of 30, 25, 20, 15, 10 and 5 and keeps the
                                // first that works. If none works, nothing is inserted and the
                                // previous item is not moved.
                                for (float interceptAngle = 30f; interceptAngle > 0f; interceptAngle -= 5f)
                                {
                                    // The intercept course overshoots the new course by
                                    // interceptAngle on the side given by the sign of turnAngle.
                                    double interceptCourse = course + interceptAngle * Math.Sign(turnAngle);

                                    util.afterTurn(startLat, startLon, prevCourse, interceptCourse, turnDirection, groundSpeed, 25.0, ref turnExitLat, ref turnExitLon, ref turnCenterLat, ref turnCenterLon, ref turnRadius);

                                    double interceptAnticipation = util.turnAnticipation((double)interceptAngle, groundSpeed, 25.0);

                                    util.intersect(turnExitLat, turnExitLon, interceptCourse, lat, lon, course, ref interceptLat, ref interceptLon);

                                    // An intercept point more than 90 degrees off the exit heading
                                    // lies behind the aircraft, so the next smaller angle is
                                    // tried.
                                    if (Math.Abs(util.headingDelta(util.trueBearing(turnExitLat, turnExitLon, interceptLat, interceptLon), interceptCourse)) > 90.0)
                                    {
                                        continue;
                                    }

                                    double interceptDistance = util.distance(interceptLat, interceptLon, turnExitLat, turnExitLon);

                                    double interceptDelta = util.headingDelta(util.trueBearing(interceptLat, interceptLon, lat, lon), course);

                                    // The intercept leg must be longer than the second turn's
                                    // anticipation, and the intercept point must still lie before
                                    // the target point along the course.
                                    if (interceptAnticipation < interceptDistance && Math.Abs(interceptDelta) < 90.0)
                                    {
                                        // The second arc is built like the single-arc case: its
                                        // start and end are offset by the anticipation, and its
                                        // centre is the crossing of the perpendiculars.
                                        util.translate(turnExitLat, turnExitLon, interceptCourse, interceptDistance - interceptAnticipation, out double secondStartLat, out double secondStartLon);

                                        util.translate(interceptLat, interceptLon, course, interceptAnticipation, out double secondEndLat, out double secondEndLon);

                                        util.intersect(secondStartLat, secondStartLon, interceptCourse + 90.0, secondEndLat, secondEndLon, course + 90.0, ref turnCenterLat, ref turnCenterLon);

                                        double secondRadius = util.distance(turnCenterLat, turnCenterLon, secondEndLat, secondEndLon);

                                        list[j - 1].lat = startLat;

                                        list[j - 1].lon = startLon;

                                        RouteItem firstTurn = new RouteItem(RouteItem.ItemTypeEnum.TurnTo, turnExitLat, turnExitLon, null, (float)prevCourse, (float)interceptCourse, (float)turnRadius, turnDirection, null, speedIndex, missedApproach);

                                        RouteItem interceptPoint = new RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, secondStartLat, secondStartLon, null, null, null, speedIndex, missedApproach, false, false, MenuItemDesigner.parentVersion);

                                        RouteItem secondTurn = new RouteItem(RouteItem.ItemTypeEnum.TurnTo, secondEndLat, secondEndLon, null, (float)interceptCourse, (float)course, (float)secondRadius, null, null, speedIndex, missedApproach);

                                        // Spreads the miles between the two known values across
                                        // the new pieces in proportion to their lengths. For
                                        // example, pathMiles 6 with arcs of 2 and 1 and a straight
                                        // of 1 gives scale 1.5. The first turn then gets prev + 3,
                                        // the intercept point prev + 4.5, and the second turn
                                        // endMiles.
                                        if (list[j - 1].vnavMiles.HasValue)
                                        {
                                            if (list[j].vnavMiles.HasValue)
                                            {
                                                double endMiles = list[j].vnavMiles.Value - util.distance(secondEndLat, secondEndLon, lat, lon);

                                                double pathMiles = endMiles - list[j - 1].vnavMiles.Value;

                                                double firstArc = 2.0 * Math.PI * turnRadius * util.headingDelta(prevCourse, interceptCourse, turnDirection) / 360.0;

                                                double secondArc = 2.0 * Math.PI * secondRadius * util.headingDelta(interceptCourse, course) / 360.0;

                                                double straight = util.distance(turnExitLat, turnExitLon, secondStartLat, secondStartLon);

                                                double scale = pathMiles / (firstArc + secondArc + straight);

                                                firstTurn.vnavMiles = list[j - 1].vnavMiles.Value + firstArc * scale;

                                                interceptPoint.vnavMiles = firstTurn.vnavMiles.Value + straight * scale;

                                                secondTurn.vnavMiles = endMiles;
                                            }
                                        }

                                        list.Insert(j++, firstTurn);

                                        list.Insert(j++, interceptPoint);

                                        list.Insert(j++, secondTurn);

                                        // Only the remaining straight length after the second turn
                                        // becomes prevDistance for the next corner.
                                        legDistance = util.distance(secondEndLat, secondEndLon, lat, lon);

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                prevIsVirtual = isVirtual;

                // A path break does not move the previous point. When two path breaks are
                // adjacent, the current one is removed and j is stepped back, so the j++ below
                // lands on the item that followed it.
                if (list[j].itemType != RouteItem.ItemTypeEnum.PathBreak)
                {
                    prevCourse = course;

                    prevDistance = legDistance;

                    prevLat = lat;

                    prevLon = lon;
                }
                else if (j > 0)
                {
                    if (list[j - 1].itemType == RouteItem.ItemTypeEnum.PathBreak)
                    {
                        list.RemoveAt(j--);
                    }
                }

                j++;
            }

            // Sets leg 1's history only when there is more than one leg and either no third leg
            // exists or its trackCode lacks the template prefix. It gets the straight items
            // without the last one, or ProjectProvider.parentVersion when none remain or leg 1 is
            // a fly-over.
            if (legs.Count > 1 && (legs.Count <= 2 || !legs[2].trackCode.StartsWith(NetworkConverter.AttachTemplate(66873))))
            {
                List<RouteItem> list4 = list.Where((RouteItem r) => r.itemType == RouteItem.ItemTypeEnum.StraightPathTo).ToList();

                if (list4.Count > 0 && list4[list4.Count - 1].itemType == RouteItem.ItemTypeEnum.StraightPathTo)
                {
                    list4.RemoveAt(list4.Count - 1);
                }

                legs[1]._history = ((list4.Count == 0 || legs[1].flyOver) ? ProjectProvider.parentVersion : list4);
            }

            // Virtual items are appended after the path, so callers see them at the end rather
            // than in route order.
            list3.AddRange(list);

            list3.AddRange(list2);

            return list3;
        }


        /// <summary>
        /// Returns null unless the phase is cruise or a generator is available, a route with at
        /// least two entries exists, and Vnav yields a value. The distance is the straight line to
        /// entry 1, unless it is a holding, plus entry distances from 2 through the first landing
        /// entry. For example, 12 to entry 1 plus 30 and 40 with entry 3 landing gives 82.
        /// </summary>
        internal double? QuoteCommand()
        {
            if (!(vnavState == FlightPhaseEnum.Cruise || Vnav.generatorAvailable))
            {
                return null;
            }

            OptionsCollection.PluginEditor route = routes[0].ToggleProject;

            if (route == null)
            {
                return null;
            }

            double[] array = RemoveOutline();

            if (route.namesInitialized.Count <= 1)
            {
                return null;
            }

            double distance = 0.0;

            if (!route.namesInitialized[1].isHolding)
            {
                distance = util.distance(route.namesInitialized[1]._calc_Lat, route.namesInitialized[1]._calc_Lon, array[0], array[1]);
            }

            if (!route.namesInitialized[1].isLanding)
            {
                for (int i = 2; i < route.namesInitialized.Count; i++)
                {
                    distance += route.namesInitialized[i].distance;

                    if (route.namesInitialized[i].isLanding)
                    {
                        break;
                    }
                }
            }

            double? value = Vnav.AttachRegistry(distance);

            if (!value.HasValue)
            {
                return null;
            }

            // The value from ToggleAddin is subtracted from the Vnav result before it is returned.
            return value.Value - ToggleAddin();
        }

        /// <summary>
        /// Walks routes[0].ProcessDirectory, subtracting each leg distance until the remainder is
        /// zero or less; that leg contains the point. For example, 50 against legs of 20, 25 and 30
        /// stops at j = 3 with -25, so the point lies 5 past entry 2. Returns false if distance or
        /// the offset is null or the point is beyond the route.
        /// </summary>
        private bool AttachMenu(double? distance, out DateTime? eta, out double? remaining)
        {
            remaining = null;

            eta = null;

            if (!distance.HasValue)
            {
                return false;
            }

            double? offset = ToggleDevice();

            if (!offset.HasValue)
            {
                return false;
            }

            // remaining is set before the walk, so it is filled even when the method later returns
            // false.
            remaining = distance - offset.Value;

            for (int j = 1; j < routes[0].ProcessDirectory.Count; j++)
            {
                distance = distance - routes[0].ProcessDirectory[j].distance;

                if (!(distance > 0.0))
                {
                    DateTime? legEta = routes[0].ProcessDirectory[j - 1].ETA;

                    int? speed = routes[0].ProcessDirectory[j - 1].speed;

                    // Only the first leg falls back to the current airspeed when its speed is
                    // missing.
                    if (!speed.HasValue && j == 1)
                    {
                        speed = (int)Math.Round(PathTree.EditClient.airspeed);
                    }

                    int? alt = routes[0].ProcessDirectory[j - 1].alt;

                    if (legEta.HasValue && speed.HasValue && alt.HasValue)
                    {
                        double groundSpeed = PackageDictionary.InsertEditor(speed.Value, alt.Value);

                        // The ETA is built only when the ground speed from InsertEditor exceeds
                        // 10; the method still returns true when eta stays null.
                        if (groundSpeed > 10.0)
                        {
                            // Adding back the current leg's distance gives the distance past entry
                            // j - 1; in the example, (-25 + 30) / groundSpeed hours are added to
                            // entry 2's ETA.
                            double hours = (distance.Value + routes[0].ProcessDirectory[j].distance) / groundSpeed;

                            // If AddHours throws, the exception is swallowed and eta stays null.
                            try
                            {
                                eta = legEta.Value.AddHours(hours);
                            }
                            catch
                            {
                            }
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs CloseClient for its side effects and reports the request as handled with no element
        /// to return.
        /// </summary>
        internal XElement FreeMemory(Dictionary<string, string> parameters, out bool handled)
        {
            handled = true;

            CloseClient();

            return null;
        }

        /// <summary>
        /// Always includes the configuration value, dataAvailable and the route view. The speed
        /// group is added only when vSpeeds exists and its first entry is non-zero, and a null
        /// vrefSpeed is written as 0.
        /// </summary>
        internal XElement UpdateDeployment(Dictionary<string, string> parameters, out bool handled)
        {
            XElement xElement = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(66430)));

            xElement.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(66876)), DiskSet.instance.configuration.childSession));

            xElement.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(66897)), viewPerfInit.dataAvailable));

            xElement.Add(routes[0].CloseView());

            if (vSpeeds != null && vSpeeds[0] != 0)
            {
                object[] speeds = ClientLayout.DisableDisk(4);

                speeds[0] = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(66576)), vSpeeds[0]);

                speeds[1] = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(66935)), vSpeeds[1]);

                speeds[2] = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(22892)), vSpeeds[2]);

                speeds[3] = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(22969)), vrefSpeed ?? 0);

                xElement.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(66920)), speeds));
            }

            handled = true;

            return xElement;
        }

        /// <summary>
        /// Half the bank, clamped to ±20, goes to slot 0 when banking below -5 and to slot 1 above
        /// 5. For example, bank -50 gives -25, clamped to -20 in slot 0. Within ±5 neither slot is
        /// written.
        /// </summary>
        internal double[] ConnectMemory()
        {
            double[] array = ControlLoader.DisableDisk(2);

            double bank = PathTree.EditClient.bank;

            double halfBank = bank / 2.0;

            if (halfBank > 20.0)
            {
                halfBank = 20.0;
            }
            else if (halfBank < -20.0)
            {
                halfBank = -20.0;
            }

            if (bank < -5.0)
            {
                array[0] = halfBank;
            }
            else if (bank > 5.0)
            {
                array[1] = halfBank;
            }

            return array;
        }

        /// <summary>
        /// True once airspeed reaches vSpeeds[0], but only while gates are armed, the value is
        /// positive and airspeed is below 200; for example, V = 140 and airspeed 145 give true,
        /// while 210 gives false.
        /// </summary>
        private bool SelectControl()
        {
            if (armVspeedGates)
            {
                if (vSpeeds != null)
                {
                    if (vSpeeds[0] > 0 && PathTree.EditClient.airspeed < 200.0)
                    {
                        return PathTree.EditClient.airspeed >= (double)vSpeeds[0];
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same gate as SelectControl, applied to vSpeeds[1].
        /// </summary>
        private bool ResolveAction()
        {
            if (armVspeedGates)
            {
                if (vSpeeds != null)
                {
                    if (vSpeeds[1] > 0 && PathTree.EditClient.airspeed < 200.0)
                    {
                        return PathTree.EditClient.airspeed >= (double)vSpeeds[1];
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same gate as SelectControl, applied to vSpeeds[2].
        /// </summary>
        private bool AttachPlugin()
        {
            if (armVspeedGates)
            {
                if (vSpeeds != null)
                {
                    if (vSpeeds[2] > 0 && PathTree.EditClient.airspeed < 200.0)
                    {
                        return PathTree.EditClient.airspeed >= (double)vSpeeds[2];
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses a fixed threshold of 80 instead of a vSpeeds entry, with the same arming and
        /// below-200 limits.
        /// </summary>
        private bool UpdateActivator()
        {
            if (armVspeedGates && PathTree.EditClient.airspeed < 200.0)
            {
                return PathTree.EditClient.airspeed >= 80.0;
            }

            return false;
        }


        /// <summary>
        /// True only with no vrefFlap set, altitude below 10000, the cruise phase and VNAV in
        /// flightModes slot 2.
        /// </summary>
        private bool SearchView()
        {
            if (!vrefFlap.HasValue && PathTree.EditClient.altitude < 10000.0)
            {
                if (flightPhase == FlightPhaseEnum.Cruise)
                {
                    return flightModes[2] == NavModeEnum.VNAV;
                }
            }

            return false;
        }

        private bool NavigateContext()
        {
            return iasFlashingA;
        }


        private bool AddResource()
        {
            return iasFlashingB;
        }

        /// <summary>
        /// This and the next seven predicates test flightModes slot 0; CloseProcess accepts either
        /// GS or LOC.
        /// </summary>
        private bool SaveDirectory()
        {
            return flightModes[0] == NavModeEnum.VOR_LOC;
        }

        private bool CloseProcess()
        {
            return flightModes[0] == NavModeEnum.GS || flightModes[0] == NavModeEnum.LOC;
        }


        private bool RemoveStream()
        {
            return flightModes[0] == NavModeEnum.T_R;
        }

        private bool HideDevice()
        {
            return flightModes[0] == NavModeEnum.HDG_HOLD;
        }

        private bool JoinContext()
        {
            return flightModes[0] == NavModeEnum.VS;
        }

        private bool InsertProcess()
        {
            return flightModes[0] == NavModeEnum.FLCH;
        }

        private bool ExtractFile()
        {
            return flightModes[0] == NavModeEnum.CMD_A;
        }

        /// <summary>
        /// The predicates from here through ProcessPlugin test flightModes slot 2.
        /// </summary>
        private bool SplitPlugin()
        {
            return flightModes[2] == NavModeEnum.Flch_LNAV_VNAV;
        }

        private bool FindDeployment()
        {
            return flightModes[2] == NavModeEnum.GA;
        }


        private bool ViewAssistant()
        {
            return flightModes[2] == NavModeEnum.LNAV;
        }


        private bool AddOptions()
        {
            return flightModes[2] == NavModeEnum.AltHold;
        }

        private bool CopyToolbox()
        {
            return flightModes[2] == NavModeEnum.VNAV;
        }

        private bool RemoveToolbox()
        {
            return flightModes[2] == NavModeEnum.CWS;
        }

        private bool EnableClient()
        {
            return flightModes[2] == NavModeEnum.CWS_P;
        }

        private bool SaveAssistant()
        {
            return flightModes[2] == NavModeEnum.T_I_L_F_Failure;
        }

        private bool ReducePartition()
        {
            return flightModes[2] == NavModeEnum.Landing;
        }

        private bool TestDatabase()
        {
            return flightModes[2] == NavModeEnum.CWS_R;
        }

        private bool ProcessPlugin()
        {
            return flightModes[2] == NavModeEnum.HDG_HOLD;
        }

        /// <summary>
        /// These predicates test flightModes slot 1.
        /// </summary>
        private bool ExitPackage()
        {
            return flightModes[1] == NavModeEnum.TO_GA;
        }

        private bool HideView()
        {
            return flightModes[1] == NavModeEnum.GS_ARM;
        }


        private bool SaveNetwork()
        {
            return flightModes[1] == NavModeEnum.CWS_A;
        }

        private bool ProcessClient()
        {
            return flightModes[1] == NavModeEnum.N1;
        }


        private bool OrderAssistant()
        {
            return flightModes[1] == NavModeEnum.FMC_MCP;
        }

        private bool ConnectSymbol()
        {
            return OrderServer(true);
        }


        /// <summary>
        /// True when Vnav reports names available outside cruise, unless inhibitUnableCrz
        /// suppresses it.
        /// </summary>
        private bool ReduceIcon()
        {
            if (Vnav.namesAvailable && vnavState != FlightPhaseEnum.Cruise)
            {
                return !inhibitUnableCrz;
            }

            return false;
        }

        /// <summary>
        /// CopyRegistry runs before the message is passed to FunctionService.QuoteImage.
        /// </summary>
        private void AllocateSymbol()
        {
            CopyRegistry();

            FunctionService.QuoteImage.SelectControl(NetworkConverter.AttachTemplate(66940));
        }
    }


    #endregion VNAV helper class
}
