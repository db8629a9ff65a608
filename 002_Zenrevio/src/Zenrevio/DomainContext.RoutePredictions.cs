/*
 * Rebuilds the drawable path and the per-leg predictions of one flight plan: end positions,
 * distances, courses, altitude targets, speeds, ground speeds, ETAs and fuel. The walk starts from
 * a runway, from the plan's first leg or from the current position. It then visits legs from index
 * 1, carrying the previous leg's end point, course, altitude and speed forward as the start state
 * of the next leg. Each leg's track code selects how its end point and path items are computed.
 * Legs are changed in place, the items go into messageHandle, and when propStoreLength is set the
 * flight phase, fuel flags, published vnav target and constraint labels are refreshed as well.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using BeldaLor;

namespace ZenreVio
{
    internal sealed partial class DomainContext : CyvoTor.Element
    {
        /// <summary>
        /// parentVersion is the plan whose legs (namesInitialized) are read and rewritten.
        /// propStoreLength turns on the side effects beyond the plan itself: the holding evaluation
        /// flag, the landing fuel checks, the flight-phase and vnav publication, and the constraint
        /// labels. When it is false and the second leg is a direct-to, the legs are passed to
        /// SaveSymbol instead.
        /// </summary>
        private void TestFunction(OptionsCollection.PluginEditor parentVersion, bool propStoreLength)
        {
            // These hold the state handed from one leg to the next: the end point, magnetic
            // course, altitude and speed of the previous leg. They are overwritten at the bottom
            // of each loop pass.
            float alt0;
            double latOut, lonOut, headingOut, airSpeed;
            Weight? grossWeight;
            // Cumulative route distance up to the current leg's end. It is the position key for
            // every Vnav query in the loop and for each item's vnavMiles.
            double routeMiles = 0;
            var magDec = CyvoTor.MagDec.instance;
            // True only until the first leg that reaches the course/state block has been
            // processed. While it is set, a climb leg's computed climb distance gets one extra
            // mile.
            var fromRunway = false;
            // Latches once a landing leg without a fixed speed is seen. Later legs then get a
            // fixed 180 speed and default to missed approach.
            var landingReached = false;

            // Vnav altitude targets and the vnav publication block apply only when this plan is
            // the one held by routes[0].ToggleProject.
            var isPlanned = parentVersion == routes[0].ToggleProject;
            var departure = PageSerializer.parentVersion;
            // Carried across legs on purpose: once a descent leg supplies maxVnavSpeed, every
            // later descent leg is capped by it, even if that leg has no limit of its own.
            int? speedLimit = null;
            // Both flags are set only on a landing leg while propStoreLength is true, and are
            // copied to usingReserve and insufficientFuel after the loop.
            var lowFuel = false;
            var reserveUsed = false;

            // Starts at zero and has each leg's burn subtracted, so it ends as the total burn with
            // a negative sign. For example, legs burning 500 kg and 300 kg leave -800 kg. It
            // becomes null once any leg has no fuel figure, and the null then holds for the rest
            // of the plan.
            Weight? fuelWeight = Weight.fromKg(0);
            // Sum of leg times in minutes. It becomes null, and stays null, as soon as one leg's
            // time cannot be estimated.
            double? totalTime = 0;

            // Scratch outputs for the turn and intercept helpers, which take ref arguments and so
            // need initialized values. They are reused by every leg that needs them.
            double centerLat = 0, centerLon = 0, initialHeading = 0, headingIn = 0, turnRadius = 0;
            double interceptLat = 0, interceptLon = 0;
            double joinLat = 0, joinLon = 0, joinHeadingIn = 0, joinHeadingOut = 0, joinRadius = 0;
            var dmePosition = default(Reference.Position);
            var arcPosition = default(Reference.Position);

            // Items are appended in flight order. Later steps depend on that order: the last item
            // receives the cumulative vnavMiles, and the runway flag of the last item is copied
            // onto the waypoint marker.
            List<BeldaLor.RouteItem> _newRoute = new List<BeldaLor.RouteItem>();

            // When managerLength is set but no leg carries any of the four listed track codes,
            // managerLength is reset to the MenuItemDesigner value.
            if (parentVersion.managerLength != null)
                if (!parentVersion.namesInitialized.Any(z => z.trackCode == MenuItemDesigner.parentVersion || z.trackCode == NetworkConverter.AttachTemplate(66793) || z.trackCode == NetworkConverter.AttachTemplate(66691) || z.trackCode == NetworkConverter.AttachTemplate(66612)))
                    parentVersion.managerLength = MenuItemDesigner.parentVersion;

            //set starting point
            if (parentVersion.keywordsMap != null)
                departure = CyvoTor.DataBase.instance.getRunway(parentVersion.keywordsMap);

            // Starting from the runway requires four things: a runway was found, the aircraft is
            // on the ground, and the first leg carries the same track code that the loop later
            // treats as a runway leg. Position, magnetic heading and elevation then come from the
            // runway, and the starting speed is a fixed 160.
            if (departure != null && PathTree.EditClient.onGround && parentVersion.namesInitialized.Count > 0 && parentVersion.namesInitialized[0].trackCode == NetworkConverter.AttachTemplate(66783))
            {
                latOut = departure.lat;
                lonOut = departure.lon;
                headingOut = CyvoTor.MagDec.instance.trueToMagnetic(departure.trueHeading, latOut, lonOut);
                alt0 = departure.elevation;
                grossWeight = ToggleStub();
                airSpeed = 160;
                fromRunway = true;
            }
            else if (parentVersion.namesInitialized.Count > 0)
            {
                // Otherwise the first leg's stored position and course become the start state.
                latOut = parentVersion.namesInitialized[0]._calc_Lat;
                lonOut = parentVersion.namesInitialized[0]._calc_Lon;
                headingOut = parentVersion.namesInitialized[0].magneticCourse;
                // A first leg at exactly 0,0 has no computed position, so the second leg's
                // position is used instead. That second point is drawn as a waypoint unless it is
                // a discontinuity or carries the excluded track code.
                if (latOut == 0 && lonOut == 0 && parentVersion.namesInitialized.Count > 1)
                {
                    latOut = parentVersion.namesInitialized[1]._calc_Lat;
                    lonOut = parentVersion.namesInitialized[1]._calc_Lon;
                    if (parentVersion.namesInitialized[1].trackCode != NetworkConverter.AttachTemplate(66457))
                    {
                        if (!parentVersion.namesInitialized[1].isDiscontinuity)
                            _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.Waypoint, latOut, lonOut, parentVersion.namesInitialized[1].displayString, parentVersion.namesInitialized[1].alt, parentVersion.namesInitialized[1].ETA, 0, false, true, false, MenuItemDesigner.parentVersion));
                    }
                }

                // With no altitude on the first leg, the value from ToggleAddin() stands in as the
                // starting altitude.
                alt0 = parentVersion.namesInitialized[0].alt == null ? (float)ToggleAddin() : parentVersion.namesInitialized[0].alt.Value;
                grossWeight = ToggleStub();
                airSpeed = PathTree.EditClient.airspeed;
                // The first leg is drawn as a waypoint only when there is something after it, and
                // never for the track code that the loop also leaves undrawn.
                if (parentVersion.namesInitialized.Count > 1)
                {
                    if (parentVersion.namesInitialized[0].trackCode != NetworkConverter.AttachTemplate(66788))
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.Waypoint, latOut, lonOut, parentVersion.namesInitialized[0].displayString, parentVersion.namesInitialized[0].alt, parentVersion.namesInitialized[0].ETA, 0, false, true, false, MenuItemDesigner.parentVersion));
                }
            }
            else
            {
                // With no legs at all, the walk starts from the RemoveOutline() position with zero
                // speed, heading, altitude and weight.
                var pos = RemoveOutline();
                latOut = pos[0];
                lonOut = pos[1];
                airSpeed = headingOut = alt0 = 0;
                grossWeight = Weight.fromKg(0);
            }

            // On the ground the first leg is stamped with the current time and fuel. Every later
            // ETA and fuel figure chains from these two values.
            if (PathTree.EditClient.onGround)
            {
                if (parentVersion.namesInitialized.Count > 0)
                {
                    parentVersion.namesInitialized[0].ETA = PathTree.EditClient.currentTime();
                    parentVersion.namesInitialized[0]._fuel = PathTree.EditClient.fuelWeight();
                }
            }

            if (!propStoreLength && parentVersion.namesInitialized.Count > 1 && parentVersion.namesInitialized[1]._isDirectTo)
            {
                routes[0].SaveSymbol(parentVersion.namesInitialized);
            }

            // earlyLat/earlyLon mark where the current leg starts. The history replay below moves
            // latOut/lonOut but not these, so the gap between them is the distance already flown
            // in the first leg's history.
            double earlyLat = latOut;
            double earlyLon = lonOut;

            // The first leg's history items are re-flagged and appended as they stand. Their first
            // item becomes the InitialPoint and their last position becomes the start point. Only
            // a TurnTo item changes the starting heading, converted from its true headingOut.
            if (parentVersion.namesInitialized.Count > 0 && parentVersion.namesInitialized[0]._history != null)
            {
                for (int i = 0; i < parentVersion.namesInitialized[0]._history.Count; i++)
                {
                    var legH = parentVersion.namesInitialized[0]._history[i];
                    if (i == 0)
                        legH.itemType = RouteItem.ItemTypeEnum.InitialPoint;
                    legH.speedIndex = 0;
                    legH.vnavMiles = 0;
                    legH.history = true;
                    latOut = legH.lat;
                    lonOut = legH.lon;
                    if (legH.itemType == RouteItem.ItemTypeEnum.TurnTo)
                        headingOut = magDec.trueToMagnetic(legH.headingOut, latOut, lonOut);
                }
                _newRoute.AddRange(parentVersion.namesInitialized[0]._history);
            }
            else
                _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.InitialPoint, latOut, lonOut, null, null, null, 0, false, true, false, MenuItemDesigner.parentVersion));

            // Index 0 has already served as the start point, so only legs from index 1 produce
            // path segments.
            for (int index = 1; index < parentVersion.namesInitialized.Count; index++)
            {
                var leg = parentVersion.namesInitialized[index];
                // True airspeed for this leg's turn geometry, derived from the previous leg's
                // speed and altitude.
                var legTAS = PackageDictionary.InsertEditor(airSpeed, alt0);
                // The first leg, when airborne and moving faster than 10 kt, uses measured ground
                // speed, measured fuel and the current position instead of predictions.
                bool excludeLeg0 = index == 1 && !PathTree.EditClient.onGround && PathTree.EditClient.groundSpeedKTS > 10;

                // The distance is cleared unless it is fixed. Any branch that leaves it at zero
                // gets a straight-line distance further down. This is also why some branches fall
                // back to navdist.
                if (!leg.fixedDistance) leg.distance = 0;

                if (index < parentVersion.namesInitialized.Count - 1)
                    leg.nextLegIsHolding = parentVersion.namesInitialized[index + 1].isHolding;

                // A discontinuity adds only a PathBreak and skips all state handoff. The next leg
                // therefore starts from the last point before the break.
                if (leg.isDiscontinuity)
                {
                    _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.PathBreak));
                    continue;
                }

                //display route and calc lat, lon
                if (perfInitActive == false)
                {
                    // The position source is chosen in this order: database waypoint, then leg
                    // coordinates for the two listed track codes, then any non-zero leg latitude,
                    // and finally the current point.
                    if (leg.waypoint != null) { leg._calc_Lat = leg.waypoint.lat; leg._calc_Lon = leg.waypoint.lon; }
                    else if (leg.trackCode == NetworkConverter.AttachTemplate(66783)) { leg._calc_Lat = leg.wptLat; leg._calc_Lon = leg.wptLon; }
                    else if (leg.trackCode == NetworkConverter.AttachTemplate(66588)) { leg._calc_Lat = leg.wptLat; leg._calc_Lon = leg.wptLon; }
                    else if (leg.wptLat != 0) { leg._calc_Lat = leg.wptLat; leg._calc_Lon = leg.wptLon; }
                    else { leg._calc_Lat = latOut; leg._calc_Lon = lonOut; }

                    //display route
                    if (leg.trackCode != NetworkConverter.AttachTemplate(66788))
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, leg.alt, leg.ETA, index, leg._missedApproach == true ? true : false, true, false, MenuItemDesigner.parentVersion));
                }
                else
                {
                    var trackCode = leg.trackCode;
                    // For these track codes the end point is wherever the climb to the leg
                    // altitude finishes along the leg course. The climb distance comes from
                    // perfInit, so leg.alt must have a value here. If the leg is index 1, the
                    // climb starts from the live aircraft altitude.
                    if (trackCode == NetworkConverter.AttachTemplate(66793) || trackCode == NetworkConverter.AttachTemplate(66798) || trackCode == NetworkConverter.AttachTemplate(66803))
                    {
                        if (parentVersion.namesInitialized.IndexOf(leg) == 1)
                            alt0 = (int)PathTree.EditClient.altitude;
                        double climbDistance = perfInit[0].ToggleProject(alt0, leg.alt.Value, airSpeed, grossWeight.Value);
                        // Starting from the runway adds one mile. A climb distance of 4.2 becomes
                        // 5.2, and a negative result (already above the target) is clamped to 0,
                        // so the end point equals the start point.
                        if (fromRunway)
                            climbDistance++;
                        if (climbDistance < 0)
                            climbDistance = 0;
                        var trueCourse = magDec.magneticToTrue(leg.magneticCourse, latOut, lonOut);
                        BeldaLor.util.translate(latOut, lonOut, (double)trueCourse, climbDistance, out leg._calc_Lat, out leg._calc_Lon);
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, true, false, MenuItemDesigner.parentVersion));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66632))
                    {
                        // The leg runs from its own fix along its course. Because the distance was
                        // cleared above unless fixed, navdist is normally the length used.
                        var trueCourse = magDec.magneticToTrue(leg.magneticCourse, leg.wptLat, leg.wptLon);
                        BeldaLor.util.translate(leg.wptLat, leg.wptLon, trueCourse, (double)(leg.distance == 0 ? leg.navdist : leg.distance), out leg._calc_Lat, out leg._calc_Lon);
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, false, MenuItemDesigner.parentVersion));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66808) || trackCode == NetworkConverter.AttachTemplate(66642) || trackCode == NetworkConverter.AttachTemplate(66813))
                    {
                        // Two of these track codes measure from the current point and the third
                        // from the leg's fix. With no navaid, the current point also serves as the
                        // DME reference and is stored as the leg's center.
                        double refLat = leg.wptLat;
                        double refLon = leg.wptLon;
                        if (leg.trackCode == NetworkConverter.AttachTemplate(66642) || leg.trackCode == NetworkConverter.AttachTemplate(66808))
                        {
                            refLat = latOut;
                            refLon = lonOut;
                        }

                        if (leg.navaid == null)
                        {
                            leg.centerLat = latOut;
                            leg.centerLon = lonOut;
                        }

                        var navLat = leg.navaid == null ? latOut : leg.navaid.lat;
                        var navLon = leg.navaid == null ? lonOut : leg.navaid.lon;
                        var reference_Leg_Nav = new Reference(navLat, navLon);
                        var posLeg = reference_Leg_Nav.getPosition(refLat, refLon);
                        var posNav = reference_Leg_Nav.getPosition(navLat, navLon);
                        var headingIn0 = magDec.magneticToTrue(leg.magneticCourse, refLat, refLon);
                        // The end point is where the course from the reference point reaches
                        // navdist from the navaid. If that fails or navdist is not positive, the
                        // leg ends where it began, and the waypoint marker below is then skipped
                        // because the leg has zero length.
                        if (leg.navdist > 0 && posNav.courseToDME(leg.navdist, headingIn0, posLeg, ref dmePosition))
                        {
                            leg._calc_Lat = dmePosition.lat;
                            leg._calc_Lon = dmePosition.lon;
                        }
                        else
                        {
                            leg._calc_Lat = latOut;
                            leg._calc_Lon = lonOut;
                        }
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, false, MenuItemDesigner.parentVersion));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66783))
                    {
                        // Runway legs are fixed points drawn with a default glide angle of 3. When
                        // the active plan's arrival runway has an ILS, its glideslope angle
                        // replaces the default.
                        leg._calc_Lat = leg.wptLat;
                        leg._calc_Lon = leg.wptLon;
                        var runwayWP = new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, true, false, MenuItemDesigner.parentVersion);
                        runwayWP.isRunway = true;
                        runwayWP.glideAngle = 3;
                        if (routes[0].ToggleProject != null)
                        {
                            var arrivalID = routes[0].ToggleProject.dataAvailable;
                            if (arrivalID != null)
                            {
                                var runway = CyvoTor.DataBase.instance.getRunway(arrivalID);
                                if (runway != null)
                                {
                                    var ils = CyvoTor.DataBase.instance.getILS(runway);
                                    if (ils != null)
                                        runwayWP.glideAngle = ils.gsAngle;
                                }
                            }
                        }

                        _newRoute.Add(runwayWP);
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66818) || trackCode == NetworkConverter.AttachTemplate(66647))
                    {
                        // This turn-then-course case needs a following leg. Without one, nothing
                        // is appended and the leg keeps whatever computed position it already had.
                        if (parentVersion.namesInitialized.Count > index + 1)
                        {
                            var headingToETC = magDec.magneticToTrue(headingOut, latOut, lonOut);
                            var headingToNav = magDec.magneticToTrue(leg.magneticCourse, latOut, lonOut);
                            var nextLeg = parentVersion.namesInitialized[index + 1];
                            var nextLegWaypoint = nextLeg.waypoint;
                            if (nextLegWaypoint == null) nextLegWaypoint = new CyvoTor.Waypoint(nextLeg.ToString(), 0, nextLeg.wptLat, nextLeg.wptLon, null, CyvoTor.Waypoint.wpTypeEnum.vector);
                            // The leg's own turn direction is used only when the heading change
                            // exceeds 10 degrees. Smaller changes pass the MenuItemDesigner value
                            // to afterTurn instead.
                            string turnDirection = Math.Abs(util.headingDelta(headingToETC, headingToNav)) > 10 ? leg.turnDirection : MenuItemDesigner.parentVersion;
                            util.afterTurn(latOut, lonOut, (double)headingToETC, (double)headingToNav, turnDirection, legTAS, 25, ref centerLat, ref centerLon, ref initialHeading, ref headingIn, ref turnRadius);
                            BeldaLor.RouteItem item = new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.TurnTo, centerLat, centerLon, null, headingToETC, headingToNav, (float)turnRadius, turnDirection, leg.ETA, index, leg._missedApproach == true ? true : false);
                            // Arc length equals the circumference scaled by the turned angle. For
                            // example, a 2 nm radius turned through 90 degrees gives 2π·2·90/360 ≈
                            // 3.14 nm.
                            leg.distance = (float)(2 * Math.PI * turnRadius * util.headingDelta(headingToETC, headingToNav, turnDirection) / 360);
                            item.vnavMiles = routeMiles + leg.distance;
                            _newRoute.Add(item);

                            // The following leg decides where the straight part ends. For the
                            // first listed code, that following leg is removed from the plan, so
                            // the loop's next pass handles the leg after it. For any code not
                            // listed, the leg's computed position is left as it was.
                            var nextTrackCode = nextLeg.trackCode;
                            if (nextTrackCode == NetworkConverter.AttachTemplate(66868))
                                parentVersion.namesInitialized.RemoveAt(parentVersion.namesInitialized.IndexOf(nextLeg));
                            else if (nextTrackCode == NetworkConverter.AttachTemplate(66588))
                            {
                                // The end is where the leg course from the turn center crosses a
                                // line through the next waypoint, drawn on the bearing from the
                                // current point to the center.
                                var bearingToCenter = util.trueBearing(latOut, lonOut, centerLat, centerLon);
                                util.intersect(centerLat, centerLon, (double)headingToNav, nextLegWaypoint.lat, nextLegWaypoint.lon, bearingToCenter, ref leg._calc_Lat, ref leg._calc_Lon);
                            }
                            else if (nextTrackCode == NetworkConverter.AttachTemplate(66798) || nextTrackCode == NetworkConverter.AttachTemplate(66813) || nextTrackCode == NetworkConverter.AttachTemplate(66843))
                            {
                                // The end is where the leg course from the turn center meets the
                                // next leg's course through its waypoint.
                                var nextCourse = magDec.magneticToTrue(nextLeg.magneticCourse, latOut, lonOut);
                                util.intersect(centerLat, centerLon, (double)headingToNav, nextLegWaypoint.lat, nextLegWaypoint.lon, (double)nextCourse, ref leg._calc_Lat, ref leg._calc_Lon);
                            }
                            else if (nextTrackCode == NetworkConverter.AttachTemplate(66853))
                            {
                                var reference_Turn = new Reference(latOut, lonOut);
                                var posCenter = reference_Turn.getPosition(centerLat, centerLon);
                                var posNav = reference_Turn.getPosition(nextLeg.navaid.lat, nextLeg.navaid.lon);
                                var courseFromCenter = magDec.magneticToTrue(leg.magneticCourse, centerLat, centerLon);
                                // The end is where the leg course from the turn center reaches the
                                // next leg's DME distance from its navaid. If that fails, the leg
                                // ends at the turn center.
                                if (posNav.courseToDME(nextLeg.navdist, courseFromCenter, posCenter, ref arcPosition))
                                {
                                    leg._calc_Lat = arcPosition.lat;
                                    leg._calc_Lon = arcPosition.lon;
                                }
                                else
                                {
                                    leg._calc_Lat = centerLat;
                                    leg._calc_Lon = centerLon;
                                }
                            }

                            _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, false, MenuItemDesigner.parentVersion));
                            // The straight part from the turn center to the end point is added to
                            // the arc length already stored in leg.distance.
                            leg.distance += (float)util.distance(centerLat, centerLon, leg._calc_Lat, leg._calc_Lon);
                        }
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66823) || trackCode == NetworkConverter.AttachTemplate(66828))
                    {
                        // The end is the crossing of the leg course from the current point with
                        // the navaid radial navbear.
                        var trueCourse = magDec.magneticToTrue(leg.magneticCourse, latOut, lonOut);
                        var radialTrue = magDec.magneticToTrue(leg.navbear, leg.navaid.lat, leg.navaid.lon);
                        util.intersect(latOut, lonOut, (double)trueCourse, leg.navaid.lat, leg.navaid.lon, (double)radialTrue, ref leg._calc_Lat, ref leg._calc_Lon);
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, false, MenuItemDesigner.parentVersion));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66833))
                    {
                        // The leg's fix is drawn only if it differs from the current point. A 10
                        // nm line along the course follows it, and then a PathBreak ends the drawn
                        // path there.
                        leg._calc_Lat = leg.wptLat;
                        leg._calc_Lon = leg.wptLon;
                        if (latOut != leg._calc_Lat || lonOut != leg._calc_Lon)
                            _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, true, false, MenuItemDesigner.parentVersion));
                        var trueCourse = CyvoTor.MagDec.instance.magneticToTrue(leg.magneticCourse, leg._calc_Lat, leg._calc_Lon);
                        double vectorLat, vectorLon;
                        BeldaLor.util.translate(leg._calc_Lat, leg._calc_Lon, trueCourse, 10, out vectorLat, out vectorLon);
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, vectorLat, vectorLon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, true, false, MenuItemDesigner.parentVersion));
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.PathBreak));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66838))
                    {
                        // Same open-ended 10 nm line as the case above, but starting at the
                        // current point.
                        leg._calc_Lat = latOut;
                        leg._calc_Lon = lonOut;
                        var trueCourse = CyvoTor.MagDec.instance.magneticToTrue(leg.magneticCourse, leg._calc_Lat, leg._calc_Lon);
                        double vectorLat, vectorLon;
                        BeldaLor.util.translate(leg._calc_Lat, leg._calc_Lon, trueCourse, 10, out vectorLat, out vectorLon);
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, vectorLat, vectorLon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, true, false, MenuItemDesigner.parentVersion));
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.PathBreak));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66843))
                    {
                        // Despite their names, both values are true courses: the current heading
                        // and the leg's inbound course. The intercept is where the current heading
                        // meets the inbound course, drawn backwards (reciprocal) from the fix.
                        var magHeading0 = magDec.magneticToTrue(headingOut, latOut, lonOut);
                        var magHeading1 = magDec.magneticToTrue(leg.magneticCourse, latOut, lonOut);
                        leg._calc_Lat = leg.wptLat;
                        leg._calc_Lon = leg.wptLon;
                        util.intersect(latOut, lonOut, (double)magHeading0, leg.wptLat, leg.wptLon, (double)(magHeading1 - 180f), ref interceptLat, ref interceptLon);
                        var bearingToIntercept = BeldaLor.util.trueBearing(latOut, lonOut, interceptLat, interceptLon);
                        var distanceToIntercept = util.distance(latOut, lonOut, interceptLat, interceptLon);
                        var bearingDelta = Math.Abs(util.headingDelta(bearingToIntercept, (double)magHeading0));
                        var diffAngle = Math.Abs(util.headingDelta((double)magHeading1, (double)magHeading0));
                        // beforeTurn is true when the intercept lies ahead, within 90 degrees of
                        // the current heading. scFRNdist is the turn anticipation distance for
                        // this angle and speed.
                        var beforeTurn = bearingDelta < 90;
                        var scFRNdist = util.turnAnticipation(diffAngle, legTAS, 30);
                        // The leg flies straight to the fix in any of these cases: the courses
                        // differ by less than 5 degrees, the intercept is ahead but closer than
                        // the turn needs, it is over 40 nm away, or it is behind within 0.5 nm.
                        // This item passes the track code's value as its last argument, where the
                        // other items pass the MenuItemDesigner value.
                        if (diffAngle < 5 || (beforeTurn && distanceToIntercept < scFRNdist) || (distanceToIntercept > 40 || (bearingDelta > 90 && distanceToIntercept <= 0.5)))
                        {
                            _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, false, NetworkConverter.AttachTemplate(66843)));
                        }
                        else if (!beforeTurn && distanceToIntercept > 0.5)
                        {
                            if (Math.Abs(diffAngle) < 90)
                            {
                                _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, false, MenuItemDesigner.parentVersion));
                            }
                            else
                            {
                                // Offset is -90 when the fix lies to the right of the current
                                // heading (positive delta) and +90 otherwise. The join course is
                                // the inbound course plus that offset.
                                var turnOffset = util.headingDelta(util.trueBearing(latOut, lonOut, leg.wptLat, leg.wptLon), (double)magHeading0) > 0 ? -90 : 90;
                                double joinCourse = magHeading1 + turnOffset;
                                util.afterTurn(latOut, lonOut, (double)magHeading0, joinCourse, leg.turnDirection, airSpeed, 25, ref joinLat, ref joinLon, ref joinHeadingIn, ref joinHeadingOut, ref joinRadius);
                                var joinTurn = new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.TurnTo, joinLat, joinLon, null, magHeading0, (float)joinCourse, (float)joinRadius, leg.turnDirection, leg.ETA, index, leg._missedApproach == true ? true : false);
                                leg.distance = (float)(2 * Math.PI * joinRadius * util.headingDelta((double)magHeading0, joinCourse, leg.turnDirection) / 360);
                                joinTurn.vnavMiles = routeMiles + leg.distance;
                                _newRoute.Add(joinTurn);
                                util.intersect(joinLat, joinLon, joinCourse, leg.wptLat, leg.wptLon, (double)magHeading1, ref interceptLat, ref interceptLon);
                                var interceptItem = new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, interceptLat, interceptLon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, true, MenuItemDesigner.parentVersion);
                                _newRoute.Add(interceptItem);
                                // The distance already flown in history replay (earlyLat to
                                // latOut) is counted in this leg. The three parts are summed in
                                // order: join arc, leg to intercept, intercept to fix.
                                leg.distance += (float)(util.distance(joinLat, joinLon, interceptLat, interceptLon) + util.distance(earlyLat, earlyLon, latOut, lonOut));
                                interceptItem.vnavMiles = routeMiles + leg.distance;
                                _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, false, MenuItemDesigner.parentVersion));
                                leg.distance += (float)util.distance(interceptLat, interceptLon, leg._calc_Lat, leg._calc_Lon);
                            }
                        }
                        else
                        {
                            //intersect, our turn from leg to leg
                            var interceptItem = new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, interceptLat, interceptLon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, false, true, MenuItemDesigner.parentVersion);
                            // Normal case: straight to the intercept point, then along the inbound
                            // course to the fix. Each item's vnavMiles is the running distance at
                            // that item.
                            leg.distance = (float)(util.distance(latOut, lonOut, interceptLat, interceptLon) + util.distance(earlyLat, earlyLon, latOut, lonOut));
                            interceptItem.vnavMiles = routeMiles + leg.distance;
                            _newRoute.Add(interceptItem);
                            leg.distance += (float)util.distance(interceptLat, interceptLon, leg._calc_Lat, leg._calc_Lon);
                            _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, leg.dbIsFlyOver, false, MenuItemDesigner.parentVersion));
                        }
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66848))
                    {
                        double turnEndLat = latOut;
                        double turnEndLon = lonOut;
                        double courseIn = headingOut;
                        string turnSide;
                        double courseAfterTurn, arcRadius;
                        leg.distance = 0;
                        // Only a fix more than 0.1 nm away gets a turn. If calcTurn finds no turn,
                        // the leg keeps distance 0 and falls back to the straight-line distance
                        // below.
                        if (util.distance(latOut, lonOut, leg.wptLat, leg.wptLon) > 0.1)
                        {
                            if (util.calcTurn(latOut, lonOut, courseIn, legTAS, 25, leg.turnDirection, leg.wptLat, leg.wptLon, out turnEndLat, out turnEndLon, out turnSide, out courseAfterTurn, out arcRadius))
                            {
                                var turnItem = new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.TurnTo, turnEndLat, turnEndLon, null, (float)courseIn, (float)courseAfterTurn, (float)arcRadius, leg.turnDirection, null, index, leg._missedApproach == true ? true : false);
                                leg.distance = (float)(2 * Math.PI * arcRadius * util.headingDelta(courseIn, courseAfterTurn, leg.turnDirection) / 360);
                                // The leg course becomes the heading at the end of the turn. That
                                // heading is then handed to the next leg as its start heading.
                                leg.magneticCourse = CyvoTor.MagDec.instance.trueToMagnetic(courseAfterTurn, turnEndLat, turnEndLon);
                                turnItem.vnavMiles = routeMiles + leg.distance;
                                _newRoute.Add(turnItem);
                                leg.distance += (float)util.distance(turnEndLat, turnEndLon, leg.wptLat, leg.wptLon);
                            }
                        }
                        leg._calc_Lat = leg.wptLat;
                        leg._calc_Lon = leg.wptLon;
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, leg.dbIsFlyOver, false, MenuItemDesigner.parentVersion));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66588))
                    {
                        leg._calc_Lat = leg.wptLat;
                        leg._calc_Lon = leg.wptLon;
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, leg.dbIsFlyOver, false, MenuItemDesigner.parentVersion));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66853))
                    {
                        leg._calc_Lat = leg.wptLat;
                        leg._calc_Lon = leg.wptLon;
                        // Bearings to the navaid from the start and from the fix, shifted by 90
                        // degrees, give the tangent headings at the two ends of the arc. The shift
                        // is -90 when the turn direction equals the AttachTemplate(36848) value
                        // and +90 otherwise.
                        float navIntercept0 = (float)util.trueBearing(latOut, lonOut, leg.navaid.lat, leg.navaid.lon);
                        float navIntercept1 = (float)util.trueBearing(leg.wptLat, leg.wptLon, leg.navaid.lat, leg.navaid.lon);
                        var turnDir = leg.turnDirection == NetworkConverter.AttachTemplate(36848) ? -90 : 90;
                        navIntercept0 += turnDir;
                        navIntercept1 += turnDir;
                        leg.magneticCourse = CyvoTor.MagDec.instance.trueToMagnetic((double)navIntercept1, leg.wptLat, leg.wptLon);
                        // The arc radius is navdist. For example, navdist 10 swept through 45
                        // degrees gives 2π·10·45/360 ≈ 7.85 nm.
                        leg.distance = (float)(2 * Math.PI * leg.navdist * util.headingDelta((double)navIntercept0, (double)navIntercept1, leg.turnDirection) / 360);

                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.TurnTo, leg.wptLat, leg.wptLon, null,
                               navIntercept0, navIntercept1, (float)leg.navdist, leg.turnDirection, leg.ETA,
                               index, leg._missedApproach == true ? true : false));
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66637))
                    {
                        leg._calc_Lat = leg.wptLat;
                        leg._calc_Lon = leg.wptLon;
                        // Same arc construction as above, but around the leg's stored center, with
                        // the radius measured from that center to the fix.
                        var distance0 = util.distance(leg.centerLat, leg.centerLon, leg.wptLat, leg.wptLon);
                        var turnDir = leg.turnDirection == NetworkConverter.AttachTemplate(36848) ? -90 : 90;
                        float bearingToCenter = (float)util.trueBearing(latOut, lonOut, leg.centerLat, leg.centerLon) + turnDir;
                        float headingAfterTurn = (float)util.trueBearing(leg.wptLat, leg.wptLon, leg.centerLat, leg.centerLon) + turnDir;
                        leg.magneticCourse = CyvoTor.MagDec.instance.trueToMagnetic((double)headingAfterTurn, leg.wptLat, leg.wptLon);
                        _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.TurnTo, leg.wptLat, leg.wptLon, null,
                               bearingToCenter, headingAfterTurn, (float)distance0, leg.turnDirection, leg.ETA,
                               index, leg._missedApproach == true ? true : false));
                        leg.distance = (float)(2 * Math.PI * distance0 * util.headingDelta((double)bearingToCenter, (double)headingAfterTurn, leg.turnDirection) / 360);
                    }
                    else if (trackCode == NetworkConverter.AttachTemplate(66858) || trackCode == NetworkConverter.AttachTemplate(66863))
                    {
                        leg._calc_Lat = leg.wptLat;
                        leg._calc_Lon = leg.wptLon;
                        // Holding legs are flown over their fix. With no holding object, continue
                        // skips all remaining work for this leg, including the state handoff, so
                        // the next leg starts from the point before the hold.
                        leg.dbIsFlyOver = true;
                        if (leg.holding == null)
                            continue;
                        var output = RemoveOutline();
                        // Ground speed replaces TAS for the first airborne leg and for index 2.
                        // The first-leg flag combined with propStoreLength is passed to evaluate,
                        // and the hold items are tagged with this leg's index.
                        leg.holding.evaluate(excludeLeg0 || index == 2 ? PathTree.EditClient.groundSpeedKTS : legTAS, headingOut, alt0, excludeLeg0 & propStoreLength, output[0], output[1]);
                        foreach (var subleg in leg.holding.getRouteItems())
                        {
                            subleg.speedIndex = index;
                            subleg.isMissedApproach = leg._missedApproach == true ? true : false;
                            _newRoute.Add(subleg);
                        }
                    }
                    else
                    {
                        // Any other track code is placed at its database waypoint or, without one,
                        // at the current point.
                        if (leg.waypoint != null)
                        {
                            leg._calc_Lat = leg.waypoint.lat;
                            leg._calc_Lon = leg.waypoint.lon;
                        }
                        else
                        {
                            leg._calc_Lat = latOut;
                            leg._calc_Lon = lonOut;
                        }

                        if (leg.trackCode != NetworkConverter.AttachTemplate(66788))
                            _newRoute.Add(new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, leg._calc_Lat, leg._calc_Lon, null, null, leg.ETA, index, leg._missedApproach == true ? true : false, leg.dbIsFlyOver, false, MenuItemDesigner.parentVersion));
                    }
                }

                // Branches that set no distance get the straight line from the leg's start to its
                // end point.
                if (leg.distance == 0)
                    leg.distance = (float)util.distance(earlyLat, earlyLon, leg._calc_Lat, leg._calc_Lon);

                //Get course from airport runway as iteration get to it..
                if (leg.trackCode == NetworkConverter.AttachTemplate(66783) && leg.magneticCourse == -1)
                {
                    var runway = CyvoTor.DataBase.instance.getRunway(parentVersion.dataAvailable);
                    if (runway != null)
                    {
                        leg.magneticCourse = CyvoTor.MagDec.instance.trueToMagnetic(runway.trueHeading, runway.lat, runway.lon);
                    }
                }
                else if (!leg.fixedCourse)
                {
                    // A course that is not fixed becomes the bearing from the leg start to its
                    // end, computed as the reverse bearing plus 180. After a vector leg, the next
                    // leg's stored position is used instead. That position comes from an earlier
                    // computation, because this pass has not reached the next leg yet.
                    var sourceLat0 = leg._calc_Lat;
                    var sourceLon0 = leg._calc_Lon;
                    double courseInToLatOut;
                    if (parentVersion.namesInitialized[index - 1].isVector && index + 1 < parentVersion.namesInitialized.Count)
                        courseInToLatOut = BeldaLor.util.trueBearing(parentVersion.namesInitialized[index + 1]._calc_Lat, parentVersion.namesInitialized[index + 1]._calc_Lon, leg._calc_Lat, leg._calc_Lon) + (double)180;
                    else
                        courseInToLatOut = BeldaLor.util.trueBearing(leg._calc_Lat, leg._calc_Lon, earlyLat, earlyLon) + (double)180;
                    leg.magneticCourse = (float)magDec.trueToMagnetic(courseInToLatOut, sourceLat0, sourceLon0);
                }

                // Cleared here, so only the first leg to reach this point gets the runway climb
                // extension.
                fromRunway = false;

                headingOut = leg.magneticCourse;
                routeMiles += leg.distance;

                // The last item appended for this leg carries the cumulative distance at the leg's
                // end.
                _newRoute.Last().vnavMiles = routeMiles;

                // Climb and descent flags come from Vnav at the leg's end distance.
                leg._vnavClimb = Vnav.HideNetwork(routeMiles) || Vnav.FreeNode(routeMiles);
                leg._vnavDescend = Vnav.IncreaseQueue(routeMiles);

                // The Vnav altitude is used only for the active plan. At-constraint legs also have
                // their constraint altitude overwritten when performance data is active.
                int? altToSet = isPlanned ? Vnav.QuoteImage(routeMiles) : null;
                if (leg.altType == AlttypeEnum.at && perfInitActive)
                    leg.alt = leg._actAlt = altToSet;
                else
                    leg._actAlt = altToSet;

                // A landing leg's speed is the stored Vref plus the wind additive. Without a Vref,
                // it comes from landing weight with the argument 40, plus 20.
                if (leg.isLanding && !leg.fixedSpeed)
                {
                    landingReached = true;
                    if (vrefSpeed != null)
                        leg.speed = vrefSpeed.Value + vrefWind;
                    else
                    {
                        var landingWeight = ToggleStub();
                        if (landingWeight != null)
                            leg.speed = PackageDictionary.InsertFile(landingWeight.Value, 40) + 20;
                    }
                }
                else if (!leg.fixedSpeed && perfInitActive)
                {
                    if (landingReached)
                    {
                        leg.speed = 180;
                    }
                    else
                    {
                        var alt = leg._actAlt;
                        int[] speedDiffHandle;
                        // Climb speeds come from NavigateWindow. Below the acceleration height,
                        // the speed is limited to 160 plus one knot per 100 ft above the runway.
                        // For example, 1500 ft above gives 175 when that is lower than the table
                        // speed.
                        if (leg._vnavClimb.Value)
                        {
                            speedDiffHandle = NavigateWindow(index, parentVersion);
                            if (departure != null && alt != null)
                            {
                                var diff = alt.Value - departure.elevation;
                                if (diff < currentAccelHeight)
                                {
                                    var int4 = 160 + diff / 100;
                                    if (int4 < speedDiffHandle[0])
                                        speedDiffHandle[0] = int4;
                                }
                            }
                        }
                        else if (leg._vnavDescend.Value)
                        {
                            // Descent speed is the Vnav speed at this distance when one exists,
                            // and is then capped by the carried speedLimit.
                            if (leg.maxVnavSpeed != null)
                                speedLimit = leg.maxVnavSpeed;

                            speedDiffHandle = getSafeSpeedLimits(index, parentVersion);
                            var cSpeed = Vnav.NavigateConnection(routeMiles, true);
                            if (cSpeed != null)
                                speedDiffHandle[0] = cSpeed.Value;
                            if (speedLimit != null && speedDiffHandle[0] > speedLimit)
                                speedDiffHandle[0] = speedLimit.Value;
                        }
                        else
                            speedDiffHandle = BuildProcess(index, parentVersion);

                        // The second slot holds a Mach number times 1000, so 780 means 0.78. A
                        // Mach override applies only when the first slot's speed at this altitude
                        // would exceed that Mach.
                        var machOdiff0 = speedDiffHandle[1] / 1000f;
                        if (alt != null && machOdiff0 > 0 && PackageDictionary.LoadDrive(alt.Value, speedDiffHandle[0]) > machOdiff0)
                            leg.machOverride = speedDiffHandle[1];
                        else
                            leg.machOverride = null;

                        if (leg.isHolding)
                            leg.speed = leg.holdSpeed;
                        else
                            leg.speed = speedDiffHandle[0];
                    }
                }
                //SET ETAlegs
                if (excludeLeg0)
                {
                    leg._actGroundSpeed = PathTree.EditClient.groundSpeedKTS;
                }
                else if (leg.alt != null)
                {
                    if (leg.speed != null)
                    {
                        leg._actGroundSpeed = leg.machOverride != null ?
                            PackageDictionary.UpdateSymbol(leg.alt.Value, leg.machOverride.Value / 1000d)
                            : PackageDictionary.InsertEditor(leg.speed.Value, leg.alt.Value);

                        var windVec = resolveWind_toLegIndex(parentVersion, index, excludeLeg0);
                        if (windVec != null)
                            leg._actGroundSpeed = leg._actGroundSpeed - windVec.headWind(leg.magneticCourse);
                    }
                }

                var center0 = RemoveOutline();
                TimeSpan? timeToInsert = null;
                // A hold with an expect-further-clearance time lasts until that clock time on the
                // previous ETA's date, moved to the next day if already past. For example, a
                // previous ETA of 23:50 and an EFC of 00:10 give 20 minutes.
                if (leg.isHolding && leg.holding.EFC != null)
                {
                    if (parentVersion.namesInitialized[index - 1].ETA != null)
                    {
                        var prevEta = parentVersion.namesInitialized[index - 1].ETA.Value;
                        var holdExpireAt = new DateTime(prevEta.Year, prevEta.Month, prevEta.Day,
                            leg.holding.EFC.Value.Hour, leg.holding.EFC.Value.Minute, 0, prevEta.Kind);
                        if (holdExpireAt < prevEta)
                            holdExpireAt = holdExpireAt.AddDays(1);
                        timeToInsert = holdExpireAt.Subtract(prevEta);
                    }
                    else
                        leg.ETA = leg.holding.EFC.Value;
                }
                else
                    timeToInsert = PackageDictionary.HideAssistant(parentVersion.namesInitialized[index - 1], leg, center0[0], center0[1]);

                // ETAs chain only from a known previous ETA. A gap leaves this leg's ETA as it
                // was.
                if (timeToInsert != null)
                {
                    if (parentVersion.namesInitialized[index - 1].ETA != null)
                        leg.ETA = parentVersion.namesInitialized[index - 1].ETA.Value.Add(timeToInsert.Value);
                }

                if (timeToInsert == null)
                    totalTime = null;
                else if (totalTime != null)
                    totalTime += timeToInsert.Value.TotalMinutes;

                // A leg that ends where it started gets no waypoint marker.
                var hasTerminatedInleg = (leg._calc_Lat == earlyLat && leg._calc_Lon == earlyLon);

                if (leg.trackCode != NetworkConverter.AttachTemplate(66788) && hasTerminatedInleg == false)
                {
                    var lastItem = _newRoute.LastOrDefault();
                    var runway0 = new BeldaLor.RouteItem(RouteItem.ItemTypeEnum.Waypoint, leg._calc_Lat, leg._calc_Lon, leg.displayString, leg._actAlt, leg.ETA, index, leg._missedApproach == true ? true : false, false, false, MenuItemDesigner.parentVersion);
                    // A marker that follows a runway item is flagged as a runway too and copies
                    // its glide angle.
                    if ((lastItem != null) && lastItem.isRunway)
                    {
                        runway0.isRunway = true;
                        runway0.glideAngle = lastItem.glideAngle;
                    }
                    _newRoute.Add(runway0);
                }

                double[] perfconsumption = null;
                // The first leg uses the sum of the aircraft's current EnablePath() values. Other
                // legs use a constant chosen by phase (descent, climb, otherwise), which is
                // integrated so the burn can be evaluated over the leg time.
                if (index == 1)
                {
                    perfconsumption = new double[1];
                    perfconsumption[0] = PathTree.EditClient.EnablePath().Sum();
                }
                else if (leg._vnavDescend != null && leg._vnavDescend.Value == true)
                    perfconsumption = new double[] { 1 };
                else if (leg._vnavClimb != null && leg._vnavClimb.Value == true)
                    perfconsumption = new double[] { 6 };
                else
                    perfconsumption = new double[] { 3 };

                if (perfconsumption != null)
                    leg._integratedFFPoly = util.integrate(perfconsumption);

                // Fuel chains from the previous leg's fuel, or from measured fuel on the first
                // airborne leg. There the time is recomputed from the current position and ground
                // speed: 30 nm at 300 kt gives 0.1 h.
                if (excludeLeg0 || parentVersion.namesInitialized[index - 1]._fuel != null)
                {
                    var time = timeToInsert;
                    var integral = leg._integratedFFPoly;
                    leg._fuel = excludeLeg0 ? (Weight?)PathTree.EditClient.fuelWeight() : parentVersion.namesInitialized[index - 1]._fuel;

                    if (excludeLeg0)
                    {
                        var groundSpeed0 = PathTree.EditClient.groundSpeedKTS;
                        time = TimeSpan.FromHours(util.distance(center0[0], center0[1], leg._calc_Lat, leg._calc_Lon) / groundSpeed0);
                    }

                    if (integral != null && time != null)
                    {
                        // The integrated polynomial is evaluated at the leg time in hours, and the
                        // result times 1000 is subtracted as kilograms.
                        var spentKG = util.solvePoly(time.Value.TotalHours, integral) * 1000;
                        leg._fuel = leg._fuel.Value - Weight.fromKg(spentKG);

                        if (fuelWeight != null)
                            fuelWeight -= Weight.fromKg(spentKG);

                        // On a landing leg, fuel under 900 kg sets lowFuel. Otherwise, reserveUsed
                        // compares the remaining fuel with 1000 times the kg value of
                        // perfInit[0].propStoreLength.
                        if (propStoreLength && leg.isLanding)
                        {
                            lowFuel = leg._fuel.Value.kg < 900;
                            if (perfInit[0].propStoreLength != null && !lowFuel)
                                reserveUsed = (leg._fuel.Value.kg < (1000 * perfInit[0].propStoreLength.Value.kg));
                        }
                    }
                }
                else
                {
                    // With no fuel to chain from, this leg's fuel and the running total are
                    // cleared. Because the running total is only updated while non-null, it stays
                    // null from here on.
                    fuelWeight = leg._fuel = null;
                }

                // Only an unset missed-approach flag is filled in. It is true for non-landing legs
                // after a landing leg.
                if (leg._missedApproach == null)
                    leg._missedApproach = landingReached && leg.isLanding == false;

                //ALWAYS restore before next leg
                latOut = earlyLat = leg._calc_Lat;
                lonOut = earlyLon = leg._calc_Lon;
                if (leg._actAlt != null)
                    alt0 = leg._actAlt.Value;
                if (leg.speed != null)
                    airSpeed = leg.speed.Value;
            } // loop all legs

            if (propStoreLength)
            {
                usingReserve = reserveUsed;
                insufficientFuel = lowFuel;
                if (parentVersion.namesInitialized.Count > 1 & isPlanned)
                {
                    // The current distance along the route (0 when unknown) is the key for all
                    // following Vnav phase queries.
                    var ptr53612812 = ToggleDevice() ?? 0;
                    inCruiseDescent = Vnav.CloseView(ptr53612812, ToggleAddin());

                    // Phase is set in this order: approach when descending, climb while climbing
                    // (signalling PublishFunction(true) within 100 of cruise altitude), and
                    // leaving climb through PublishFunction(false) with the position re-read.
                    // Every other case is cruise.
                    if (Vnav.IncreaseQueue(ptr53612812))
                        vnavState = ObdeTro.FlightPhaseEnum.APP;
                    else if (Vnav.HideNetwork(ptr53612812) || Vnav.FreeNode(ptr53612812))
                    {
                        if (ToggleAddin() > perfInit[0].dataAvailable - 100)
                            PublishFunction(true);
                        vnavState = ObdeTro.FlightPhaseEnum.CLB;
                    }
                    else if (vnavState == ObdeTro.FlightPhaseEnum.CLB)
                    {
                        PublishFunction(false);
                        ptr53612812 = ToggleDevice() ?? 0;
                        if (!Vnav.HideNetwork(ptr53612812))
                            vnavState = ObdeTro.FlightPhaseEnum.CRZ;
                    }
                    else
                        vnavState = ObdeTro.FlightPhaseEnum.CRZ;

                    int int110;
                    double num110;
                    var output = RemoveOutline();
                    var speedDiffHandle = CloneToolbox(0, parentVersion);
                    // The speed target comes from a hold at the next leg, or from a hold at the
                    // leg after it when that hold is at most 3 minutes away at the first-slot
                    // speed. Otherwise it comes from CloneToolbox, where approach caps it by the
                    // next leg's maxVnavSpeed and passes the result on to the leg after.
                    if (parentVersion.namesInitialized[1].isHolding)
                    {
                        int110 = parentVersion.namesInitialized[1].holdSpeed;
                        num110 = 0;
                    }
                    else if (parentVersion.namesInitialized.Count > 2 && parentVersion.namesInitialized[2].isHolding && BeldaLor.util.minutes(util.distance(output[0], output[1], parentVersion.namesInitialized[2]._calc_Lat, parentVersion.namesInitialized[2]._calc_Lon), (double)speedDiffHandle[0]) <= 3)
                    {
                        int110 = parentVersion.namesInitialized[2].holdSpeed;
                        num110 = 0;
                    }
                    else
                    {
                        if (vnavState == ObdeTro.FlightPhaseEnum.APP)
                        {
                            int110 = speedDiffHandle[0];
                            num110 = speedDiffHandle == null ? 0 : speedDiffHandle[1] / 1000d;

                            if (parentVersion.namesInitialized[1].maxVnavSpeed != null && int110 > parentVersion.namesInitialized[1].maxVnavSpeed.Value)
                                int110 = parentVersion.namesInitialized[1].maxVnavSpeed.Value;
                            if (parentVersion.namesInitialized.Count > 2)
                                parentVersion.namesInitialized[2].maxVnavSpeed = int110;
                        }
                        else
                        {
                            int110 = speedDiffHandle == null ? 0 : speedDiffHandle[0];
                            num110 = speedDiffHandle == null ? 0 : speedDiffHandle[1] / (double)1000;
                        }
                    }

                    var vnav = Vnav.GenerateAssistant(ptr53612812, routes[0].ToggleProject, ToggleAddin());
                    fmsTargetAlt = vnav.alt;
                    bool speedInMach;

                    // No Mach value means knots and no knots means Mach. Otherwise Mach is used
                    // when the knots speed converts to a higher Mach than the target.
                    if (num110 == 0)
                        speedInMach = false;
                    else if (int110 == 0)
                        speedInMach = true;
                    else
                        speedInMach = PathTree.EditClient.ResolvePackage(int110) > num110;

                    vnav.speedInMach = speedInMach;
                    vnav.cruiseAlt = perfInit[0].dataAvailable;
                    vnav.reductionHeight = actThrustReduction;
                    vnav.climbing = Vnav.HideNetwork(ptr53612812) || Vnav.FreeNode(ptr53612812);
                    // Mach targets are published in hundredths: 0.78 becomes 78. Knots are never
                    // published below 0.
                    vnav.speed = vnav.speedInMach ? (int)(num110 * 100d) : Math.Max(int110, 0);
                    vnav.descending = Vnav.IncreaseQueue(ptr53612812);
                    // In approach, the descent is counted only within 2000 of Vnav.ed.
                    vnav.inApproach = vnav.descending && ToggleAddin() <= Vnav.ed + (double)2000;

                    milesToTOD = Vnav.tod == null ? null : Vnav.tod - ptr53612812;

                    //reset MCP ALT
                    if (mcpAlt < perfInit[0].dataAvailable)
                        resetMCPAlt.GenerateStream();
                    else if (Vnav.ProcessDirectory(ptr53612812) && (flightModes[2] == ObdeTro.NavModeEnum.ALTS || flightModes[2] == ObdeTro.NavModeEnum.ALT))
                    {
                        if (!resetMCPAlt.dataAvailable)
                            resetMCPAlt.BatchBuildMethod();
                    }
                    else
                        resetMCPAlt.GenerateStream();

                    // A hold at the next leg pins the target altitude to the hold's altitude, or
                    // to the current altitude, and drops the descent path angle.
                    if (parentVersion.namesInitialized[1].isHolding)
                    {
                        vnav.alt = parentVersion.namesInitialized[1]._actAlt == null ? (int)ToggleAddin() : parentVersion.namesInitialized[1]._actAlt.Value;
                        vnav.descendPathAngle = null;
                    }

                    ActivatorList.QuoteImage.DetachIcon(vnav);
                }
                else
                {
                    // Without an active multi-leg plan, a reduced phase machine runs: preflight on
                    // the ground, climb after liftoff, cruise within 100 of cruise altitude, and
                    // approach once flaps are out.
                    if (PathTree.EditClient.onGround)
                        vnavState = ObdeTro.FlightPhaseEnum.PREFLIGHT;
                    else if (vnavState == ObdeTro.FlightPhaseEnum.PREFLIGHT)
                        vnavState = ObdeTro.FlightPhaseEnum.CLB;

                    if (vnavState == ObdeTro.FlightPhaseEnum.CLB && ToggleAddin() > perfInit[0].dataAvailable - 100)
                        vnavState = ObdeTro.FlightPhaseEnum.CRZ;
                    else if (vnavState == ObdeTro.FlightPhaseEnum.CLB || vnavState == ObdeTro.FlightPhaseEnum.CRZ)
                    {
                        if (flapExtention)
                            vnavState = ObdeTro.FlightPhaseEnum.APP;
                    }
                }

                // A plan with no leg beyond the start publishes the Deployment value instead of a
                // vnav target.
                if (parentVersion.namesInitialized.Count <= 1)
                {
                    ActivatorList.QuoteImage.DetachIcon(Deployment.parentVersion);
                }
            }

            //replace in Route what we produced ..
            if (perfInitActive)
                _newRoute = RegisterTemplate(_newRoute, parentVersion.namesInitialized);
            // childSession receives the signed fuel tally. activeMessage receives total minutes
            // rounded to an integer, or null when any leg time was unknown.
            parentVersion.childSession = fuelWeight;
            parentVersion.activeMessage = totalTime == null ? (int?)null : (int)Math.Round(totalTime.Value);
            if (propStoreLength)
            {
                // The lateral distance solver is given only the straight segments of the new path.
                LNAVDistanceSolver = new ConditionService(_newRoute.Where(z => z.itemType == RouteItem.ItemTypeEnum.StraightPathTo));
                var _lnavConstraints = new List<IconAttribute.ProcessInfo>(Vnav.CopyImage());
                var parameters = _newRoute.Where(z => z.itemType != RouteItem.ItemTypeEnum.PathBreak).ToArray();

                // Items are visited in path order. Each constraint at or before an item's distance
                // labels that item with how far past the constraint it lies (constraint at 42,
                // item at 45 gives 3), and is then removed. Each constraint therefore labels only
                // the first item reaching it, and the loop stops once none remain.
                for (int i = 0; i < parameters.Length && _lnavConstraints.Count > 0; i++)
                {
                    List<RouteItemLabel> labels = new List<RouteItemLabel>();
                    foreach (var c in _lnavConstraints)
                        if (!(c.parentVersion > parameters[i].vnavMiles))
                            labels.Add(new RouteItemLabel() { miles = parameters[i].vnavMiles.Value - c.parentVersion, text = c.propStoreLength });
                    parameters[i].labels = labels.Count == 0 ? PageHelper.parentVersion : labels.ToArray();
                    var _ = _lnavConstraints.RemoveAll(z => z.parentVersion <= parameters[i].vnavMiles);
                }
            }

            // The finished items replace the plan's previous path array.
            parentVersion.messageHandle = _newRoute.ToArray();
        }
    }
}
