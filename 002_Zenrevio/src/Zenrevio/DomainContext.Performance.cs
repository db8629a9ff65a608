/*
 * Works out speed windows, wind estimates and lateral intercept state for a partial DomainContext.
 * Most speed pairs come from tables that PackageDictionary returns for the weight from vrefWeight.
 * Those pairs are then shaped by the climb, cruise and descent modes (a non-null mod* override
 * wins when isEcon is set), by perfInit[0], and by the speed-restriction arrays, which hold the
 * speed in slot 0 and the altitude in slot 1. The wind and intercept methods read the first route
 * and the position from RemoveOutline. setIntercept stores its intercept plan on routes[0] and,
 * when there is no intercept, triggers either one or three GenerateStream/BatchBuildMethod
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoTor;
using ObdeTro;
using System.Windows.Forms;
using BeldaLor;
using Newtonsoft.Json;

namespace ZenreVio
{
    sealed partial class DomainContext: Element
    {
        /// <summary>
        /// Returns a two-slot speed pair, where 0 in a slot means the slot is unset. The later
        /// steps only replace or limit slot 0, and they run in order. First the descent restriction
        /// applies. Then, for leg 0 only, the weight speed, the RTA target and the flap speeds
        /// apply. Because of this order, a flap speed set at the end overrides the RTA value set
        /// just before it.
        /// </summary>
        internal int[] getSafeSpeedLimits(int legIndex, OptionsCollection.PluginEditor route)
        {
            // Falls back to the fixed pair when no descent pair can be resolved, for example when
            // there is no weight yet.
            int[] speeds = ResolveDescendMode(false);
            if (speeds == null)
            {
                speeds = new int[2] { 270, 770 };
            }

            int? transallSpeed = vnavDesSpeed(false);
            if (transallSpeed != null)
            {
                // Leg 0 uses the live value from ToggleAddin. Later legs use the predicted _actAlt
                // of that leg, which may be null and then skips the restriction.
                int? altFt = legIndex == 0 ? (int?)(int)ToggleAddin() : route.namesInitialized[legIndex]._actAlt;
                if (altFt.HasValue)
                {
                    // The test allows a 500 margin above the restriction altitude. With a
                    // restriction of {240, 10000} and an altitude of 10400, 10400 < 10500 holds,
                    // so slot 0 becomes 240 unless it is already lower and non-zero.
                    if (altFt.Value < defaultSpeedRestrictionDes[1] + 500)
                    {
                        // A zero slot 0 counts as unset and takes the restriction speed outright.
                        // A non-zero value is only ever lowered here.
                        if (speeds[0] == 0 || transallSpeed.Value < speeds[0])
                        {
                            // A new array is built here rather than written in place. The later
                            // leg-0 steps then write into whichever array is current.
                            speeds = new int[2] { transallSpeed.Value, speeds[1] };
                        }
                    }
                }
            }
            if (legIndex == 0)
            {
                double? gw = grossWeight();
                // A missing gross weight is passed as 0.0. Whatever the call returns can only
                // lower slot 0.
                int? weightSpeed = Vnav.NavigateConnection(gw.HasValue ? gw.GetValueOrDefault() : 0.0, false);
                if (weightSpeed.HasValue)
                {
                    if (weightSpeed.Value < speeds[0])
                    {
                        speeds[0] = weightSpeed.Value;
                    }
                }
                if (flightModes[2] == NavModeEnum.rta)
                {
                    // The RTA target is the current airspeed, rounded, minus 10. For example,
                    // 263.6 rounds to 264 and gives 254. A higher flap speed raises it. With no
                    // flap speed, it is floored at 220.
                    int maxRtaSpeed = (int)System.Math.Round(PathTree.EditClient.airspeed) - 10;
                    int? flapSpeed = currentFlapSpeed();
                    if (flapSpeed != null)
                    {
                        if (flapSpeed.Value > maxRtaSpeed)
                        {
                            maxRtaSpeed = flapSpeed.Value;
                        }
                    }
                    else if (maxRtaSpeed < 220)
                    {
                        maxRtaSpeed = 220;
                    }
                    speeds[0] = maxRtaSpeed;
                }
            }
            // A flap speed from the live flap index replaces slot 0 outright. Otherwise slot 0 is
            // floored at the first table speed for the weight, when a weight exists.
            if (legIndex == 0)
            {
                int? flapSpeed = currentFlapSpeed();
                int? minSpeed = minFlapSpeed();
                if (flapSpeed.HasValue)
                {
                    speeds[0] = flapSpeed.Value;
                }
                else if (minSpeed.HasValue)
                {
                    if (speeds[0] < minSpeed.Value)
                    {
                        speeds[0] = minSpeed.Value;
                    }
                }
            }
            return speeds;
        }

        /// <summary>The weight the speed tables are read at: the gross weight (null until perf init has one).</summary>
        internal BeldaLor.Weight? vrefWeight()
        {
            return ToggleStub();
        }

        /// <summary>The gross weight in kg, null until perf init has one.</summary>
        internal double? grossWeight()
        {
            BeldaLor.Weight? weight = ToggleStub();
            return weight.HasValue ? (double?)weight.Value.kg : null;
        }

        /// <summary>The descent speed restriction (below its altitude), null when none is set.</summary>
        internal int? vnavDesSpeed(bool isEcon)
        {
            return defaultSpeedRestrictionDes != null ? (int?)defaultSpeedRestrictionDes[0] : null;
        }

        /// <summary>The climb speed restriction while the aircraft is below its altitude, else null.</summary>
        internal int? SortDevice()
        {
            if (defaultSpeedRestrictionClimb == null || ToggleAddin() >= defaultSpeedRestrictionClimb[1])
                return null;
            return defaultSpeedRestrictionClimb[0];
        }

        /// <summary>The descent speed restriction while the aircraft is below its altitude, else null.</summary>
        internal int? ShowCommand()
        {
            if (defaultSpeedRestrictionDes == null || ToggleAddin() >= defaultSpeedRestrictionDes[1])
                return null;
            return defaultSpeedRestrictionDes[0];
        }

        /// <summary>True when the leg's track code is one of the given ones.</summary>
        internal static bool TestInhibitCrzModControl(string trackCode, params string[] codes)
        {
            return codes.Contains(trackCode);
        }

        /// <summary>
        /// Returns slot 0 of the table for the vrefWeight weight, or null before a weight exists.
        /// </summary>
        internal int? minFlapSpeed()
        {
            BeldaLor.Weight? zf = vrefWeight();
            if (zf.HasValue)
            {
                return PackageDictionary.SearchDomain(zf.Value)[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Gives the speed for one flap index. If a vref speed and flap are both set and the flap
        /// at this index matches vrefFlap, it returns vrefSpeed plus vrefWind. Otherwise it reads
        /// the weight table and clamps the index into its bounds, so index 7 on a five-entry table
        /// reads entry 4. It returns null when no weight exists.
        /// </summary>
        internal int? setDesSpeed_stub(int flapIndex)
        {
            if (vrefFlap.HasValue)
            {
                if (vrefSpeed.HasValue)
                {
                    if (PackageDictionary.logDisposed[flapIndex] == vrefFlap.Value)
                    {
                        return vrefSpeed.Value + vrefWind;
                    }
                }
            }
            BeldaLor.Weight? weight = vrefWeight();
            if (weight.HasValue)
            {
                int[] speeds = PackageDictionary.SearchDomain(weight.Value);
                if (flapIndex < 0)
                {
                    flapIndex = 0;
                }
                else if (flapIndex >= speeds.Length)
                {
                    flapIndex = speeds.Length - 1;
                }
                return speeds[flapIndex];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns null when IncreaseDirectory gives 0. Otherwise it takes the Print value minus 5,
        /// capped at 230. For example, 240 gives 235 and then 230, while 200 gives 195.
        /// </summary>
        internal int? minVS()
        {
            int alt = PathTree.EditClient.IncreaseDirectory();
            if (alt == 0)
            {
                return null;
            }
            else
            {
                int minSpeed = PackageDictionary.Print(alt) - 5;
                return minSpeed < 230 ? minSpeed : 230;
            }
        }
        /// <summary>
        /// Only positive values from TestBookmark select a flap speed. Zero or negative values give
        /// null, and the callers then fall back to minFlapSpeed or leave the speed unchanged.
        /// </summary>
        internal int? currentFlapSpeed()
        {
            if (PathTree.EditClient.TestBookmark() > 0)
            {
                return setDesSpeed_stub(PathTree.EditClient.TestBookmark());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns {max, min}. The min is slot 1 of the cruise pair, or 760 when there is none. The
        /// max depends on the climb mode. The crz mode returns the cruise pair itself, which can be
        /// null.
        /// </summary>
        internal int[] calcMinMaxClimb(bool isEcon = false)
        {
            int[] result;

            int[] optimumSpeeds = optimumCruiseSpeeds(false);
            int min = optimumSpeeds == null ? 760 : optimumSpeeds[1];

            int maxValue;
            climbModeEnum value = isEcon ? (modClimbMode ?? climbMode) : climbMode;
            switch (value)
            {
                case climbModeEnum.rta:
                    maxValue = 290;
                    break;
                case climbModeEnum.econ:
                    // For econ, the max rises by 1 per unit of perfInit[0].parentVersion up to 50,
                    // so 30 gives 280. Above 50, 33 more are spread over the next 450 units.
                    // Math.Round rounds halves to even, so 275 gives 16.5, which becomes 16, for a
                    // max of 314. A value of 500 gives 331.
                    if (perfInit[0].parentVersion <= 50)
                    {
                        maxValue = 250 + perfInit[0].parentVersion;
                    }
                    else
                    {
                        maxValue = 298 + (int)System.Math.Round(33.0 * ((perfInit[0].parentVersion - 50) / 450.0));
                    }
                    break;
                case climbModeEnum.engOut:
                    maxValue = 260;
                    break;
                case climbModeEnum.crz:
                    return optimumCruiseSpeeds(false);
                case climbModeEnum.maxAngle:
                    maxValue = 240;
                    break;
                case climbModeEnum.maxRate:
                    maxValue = 250;
                    break;
                default:
                    // Other mode values are not named cases, so the enum number itself is used as
                    // the max.
                    maxValue = (int)value;
                    break;
            }
            result = new int[2] { maxValue, min };

            return result;
        }

        /// <summary>
        /// Reads the two values that JoinEditor reports for adirs units 0 and 1. It returns them in
        /// the order unit 0 first, unit 0 second, unit 1 first, unit 1 second, with NaN for any
        /// null value.
        /// </summary>
        internal double[] getGPSNAVACCURACY()
        {
            double? horgps1 = null;
            double? verrgps1 = null;
            double? horrgps2 = null;
            double? verrgps2 = null;

            PathTree.EditClient.navigation.adirs.JoinEditor(out horgps1, out verrgps1, 0);
            PathTree.EditClient.navigation.adirs.JoinEditor(out horrgps2, out verrgps2, 1);

            return new double[] {
                horgps1.HasValue ? horgps1.GetValueOrDefault() : double.NaN,
                verrgps1.HasValue ? verrgps1.GetValueOrDefault() : double.NaN,
                horrgps2.HasValue ? horrgps2.GetValueOrDefault() : double.NaN,
                verrgps2.HasValue ? verrgps2.GetValueOrDefault() : double.NaN
            };
        }

        /// <summary>
        /// Uses the same four-slot layout and NaN rule as getGPSNAVACCURACY, but reads from
        /// PublishConfig on gps[0] and gps[1].
        /// </summary>
        internal double[] getNAVACCURACY()
        {
            double? horgps1 = null;
            double? verrgps1 = null;
            double? horgps2 = null;
            double? verrgps2 = null;

            PathTree.EditClient.navigation.gps[0].PublishConfig(out horgps1, out verrgps1);
            PathTree.EditClient.navigation.gps[1].PublishConfig(out horgps2, out verrgps2);

            return new double[] {
                horgps1.HasValue ? horgps1.GetValueOrDefault() : double.NaN,
                verrgps1.HasValue ? verrgps1.GetValueOrDefault() : double.NaN,
                horgps2.HasValue ? horgps2.GetValueOrDefault() : double.NaN,
                verrgps2.HasValue ? verrgps2.GetValueOrDefault() : double.NaN
            };
        }

        /// <summary>
        /// Uses perfInit[0].dataAvailable as the altitude for the table lookup.
        /// </summary>
        internal int[] optimumCruiseSpeeds(bool isEcon = false)
        {
            climbModeEnum value = isEcon ? (modCrzMode ?? crzMode) : crzMode;
            return optimumCruiseSpeeds(perfInit[0].dataAvailable, value);
        }
        internal int[] optimumCruiseSpeeds(int alt)
        {
            return optimumCruiseSpeeds(alt, crzMode);
        }

        /// <summary>
        /// Returns a speed pair, or null when there is no weight or no table row. The lrc mode
        /// returns the table row unchanged. The econ, maxRate, maxAngle and crz modes first scale
        /// the row by 0.95. Each slot then moves toward 332 and 800 by a factor taken from
        /// perfInit[0].parentVersion.
        /// </summary>
        internal int[] optimumCruiseSpeeds(int alt, climbModeEnum _crzMode)
        {
            switch (_crzMode)
            {
                case climbModeEnum.lrc:
                    BeldaLor.Weight? zf = vrefWeight();
                    if (zf == null)
                    {
                        return null;
                    }
                    else
                    {
                        return PackageDictionary.PublishMenuItem(zf.Value, alt);
                    }
                case climbModeEnum.econ:
                case climbModeEnum.maxRate:
                case climbModeEnum.maxAngle:
                case climbModeEnum.crz:

                    BeldaLor.Weight? zfw = vrefWeight();
                    if (zfw == null)
                    {
                        return null;
                    }
                    else
                    {
                        int[] limitSpeed = PackageDictionary.PublishMenuItem(zfw.Value, alt);
                        if (limitSpeed == null)
                        {
                            return null;
                        }
                        else
                        {
                            // Worked example with the row {300, 780}. Scaling gives 285 and 741,
                            // leaving gaps of 47 and 59. A parentVersion of 50 gives a factor of
                            // 0.8, so the result is 285 + 37.6, truncated to 322, and 741 + 47.2,
                            // truncated to 788. A parentVersion of 0 keeps {285, 741}, and 500
                            // reaches {332, 800}.
                            int vmin_lim = (int)(limitSpeed[0] * 0.95);
                            int vmax_lim = (int)(limitSpeed[1] * 0.95);
                            int var_vmin = 332 - vmin_lim;
                            int var_vmax = 800 - vmax_lim;

                            double optFactor;
                            if (perfInit[0].parentVersion <= 50)
                            {
                                optFactor = 0.800 * perfInit[0].parentVersion / 50.0;
                            }
                            else
                            {
                                optFactor = 0.800 + 0.200 * (perfInit[0].parentVersion - 50) / 450.0;
                            }

                            int vMinOut = (int)(vmin_lim + var_vmin * optFactor);
                            int vMaxOut = (int)(vmax_lim + var_vmax * optFactor);
                            // Only slot 0 is capped, at 420. Slot 1 is left as computed.
                            if (vMinOut > 420)
                            {
                                vMinOut = 420;
                            }
                            return new int[] { vMinOut, vMaxOut };
                        }
                    }
                case climbModeEnum.engOut:
                    return new int[] { 300 - 50, 300 + 470 };
                // Starts from the econ pair, or from {250, 770} when there is none. A mode value
                // below 100 sets slot 1 to ten times that value, so 78 gives 780. Any larger value
                // sets slot 0 directly.
                default:
                    int[] defaultSpeeds = optimumCruiseSpeeds(alt, climbModeEnum.econ);
                    if (defaultSpeeds == null)
                    {
                        defaultSpeeds = new int[] { 300 - 50, 300 + 470 };
                    }
                    int customSpeed = (int)_crzMode;
                    if (customSpeed < 100)
                    {
                        defaultSpeeds[1] = customSpeed * 10;
                    }
                    else
                    {
                        defaultSpeeds[0] = customSpeed;
                    }
                    return defaultSpeeds;
            }
        }
        /// <summary>
        /// Resolves the descent speed pair. The econ mode repeats the cruise econ formula at
        /// perfInit[0].dataAvailable. The crz mode takes the cruise pair, which depends on the
        /// cruise mode rather than the descent mode.
        /// </summary>
        internal int[] ResolveDescendMode(bool isEcon = false)
        {
            climbModeEnum value = isEcon ? (modDesMode ?? desMode) : desMode;
            switch (value)
            {
                case climbModeEnum.econ:
                    BeldaLor.Weight? zfw = vrefWeight();
                    if (zfw == null)
                    {
                        return null;
                    }
                    else
                    {
                        int baseAlt = perfInit[0].dataAvailable;
                        int[] limitSpeed = PackageDictionary.PublishMenuItem(zfw.Value, baseAlt);
                        if (limitSpeed == null)
                        {
                            return null;
                        }
                        else
                        {
                            int vmin_lim = (int)(limitSpeed[0] * 0.95);
                            int vmax_lim = (int)(limitSpeed[1] * 0.95);
                            int var_vmin = 332 - vmin_lim;
                            int var_vmax = 800 - vmax_lim;

                            double optFactor;
                            if (perfInit[0].parentVersion <= 50)
                            {
                                optFactor = 0.800 * perfInit[0].parentVersion / 50.0;
                            }
                            else
                            {
                                optFactor = 0.800 + 0.200 * (perfInit[0].parentVersion - 50) / 450.0;
                            }

                            int vMinOut = (int)(vmin_lim + var_vmin * optFactor);
                            int vMaxOut = (int)(vmax_lim + var_vmax * optFactor);
                            if (vMinOut > 420)
                            {
                                vMinOut = 420;
                            }
                            return new int[] { vMinOut, vMaxOut };
                        }
                    }
                case climbModeEnum.crz:
                    return optimumCruiseSpeeds(isEcon);
                // Any other value becomes a pair with one slot left at 0. A value below 100 gives
                // {0, value × 10}, so 78 gives {0, 780}. A larger value gives {value, 0}.
                // getSafeSpeedLimits treats that 0 as unset.
                default:
                    int value2 = (int)value;
                    if (value2 < 100)
                    {
                        return new int[2] { 0, value2 * 10 };
                    }
                    else
                    {
                        return new int[2] { value2, 0 };
                    }
            }
        }
        /// <summary>
        /// Returns a speed pair only when the active mode for the phase has an enum value above 6.
        /// Other phases, and values of 6 or less, give null.
        /// </summary>
        internal int[] getModeSpeeds(ObdeTro.FlightPhaseEnum flightPhase)
        {
            switch (flightPhase)
            {
                case ObdeTro.FlightPhaseEnum.Climb1:
                case ObdeTro.FlightPhaseEnum.Climb2:
                    // Climb and descent always put the value in slot 0. They do not use the
                    // below-100 split that cruise uses.
                    int climbValue = (int)(modClimbMode ?? climbMode);
                    if (climbValue > 6)
                    {
                        return new int[2] { climbValue, 0 };
                    }
                    break;

                case ObdeTro.FlightPhaseEnum.Decent:
                    int decentValue = (int)(modDesMode ?? desMode);
                    if (decentValue > 6)
                    {
                        return new int[2] { decentValue, 0 };
                    }
                    break;
                case ObdeTro.FlightPhaseEnum.Cruise:
                    int minRange = (int)(modCrzMode ?? crzMode);
                    if (minRange > 6)
                    {
                        if (minRange < 100)
                        {
                            return new int[2] { 0, minRange * 10 };
                        }
                        else
                        {
                            return new int[2] { minRange, 0 };
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// A set vbaWaypoint takes priority, together with vbaAlt. Otherwise the target is the next
        /// descent altitude constraint on the first route. If there is no constraint, it returns
        /// null with zero outputs.
        /// </summary>
        internal string getTargetWaypoint(out double targetLat, out double targetLong, out int targetAlt)
        {

            if (vbaWaypoint != null)
            {
                targetLat = vbaWaypoint.getLat();
                targetLong = vbaWaypoint.getLon();
                targetAlt = vbaAlt;
                return vbaWaypoint.getName();
            }
            else
            {
                int? nextWPTlegIndex = nextAltConstraintLegIndex(routes[0].ToggleProject, false);
                if (nextWPTlegIndex.HasValue == false)
                {
                    targetLat = targetLong = 0;
                    targetAlt = 0;
                    return null;
                }
                Leg undoApt = routes[0].ToggleProject.namesInitialized[nextWPTlegIndex.Value];
                targetLat = undoApt._calc_Lat;
                targetLong = undoApt._calc_Lon;
                // nextAltConstraintLegIndex only returns legs whose altType is not the default, so
                // alt is read without a null check.
                targetAlt = undoApt.alt.Value;
                return undoApt.displayString;
            }
        }
    }

    /// <summary>
    /// VNAV and LNAV predictions.
    /// </summary>
    sealed partial class DomainContext : Element
    {
        #region EXTERNAL INTERFACE

        /// <summary>
        /// Scans from leg 1, so leg 0 is never a candidate, and returns the first leg in the phase
        /// that has a non-default altType. In climb, the first descent-flagged leg ends the search
        /// with null, and legs not flagged for climb are skipped. In descent, only descent-flagged
        /// legs count.
        /// </summary>
        internal int? nextAltConstraintLegIndex(OptionsCollection.PluginEditor route, bool climb)
        {
            if (route == null)
            {
                return null;
            }
            for (int curLegIndex = 1; curLegIndex < route.namesInitialized.Count; curLegIndex++)
            {
                Leg propStore = route.namesInitialized[curLegIndex];
                if (climb && propStore._vnavDescend == true)
                {
                    return null;
                }
                if (climb && propStore._vnavClimb != true)
                {
                    continue;
                }
                if (!climb && propStore._vnavDescend != true)
                {
                    continue;
                }
                if (propStore.altType != default(BeldaLor.AlttypeEnum))
                {
                    return curLegIndex;
                }
            }
            return null;
        }


        /// <summary>
        /// Despite the name, this returns a leg index: the first leg at or after startLegIndex that
        /// has fixedSpeed set. Climb stops with null at the first descent leg. Unlike
        /// nextAltConstraintLegIndex, it does not require the climb flag.
        /// </summary>
        internal int? vnavDesSpeed(int startLegIndex, OptionsCollection.PluginEditor route, bool climb)
        {
            if (route == null)
            {
                return null;
            }
            for (int curLegIndex = startLegIndex; curLegIndex < route.namesInitialized.Count; curLegIndex++)
            {
                Leg propStore = route.namesInitialized[curLegIndex];
                if (climb && propStore._vnavDescend == true)
                {
                    return null;
                }
                if (!climb && propStore._vnavDescend != true)
                {
                    continue;
                }
                if (propStore.fixedSpeed)
                {
                    return curLegIndex;
                }
            }

            return null;
        }

        /// <summary>
        /// When the leg carries its own wind, this blends the wind from DisconnectMenu with it. The
        /// distance from the position to the leg, divided by 50, is the interpolation factor, so 25
        /// gives 0.5. In all other cases it returns the estimate from the four-argument overload
        /// unchanged.
        /// </summary>
        internal CyvoTor.WindVector resolveWind_toLegIndex(OptionsCollection.PluginEditor routeTemplate, int legIndex, bool nextLeg)
        {
            bool dataAvailable;
            CyvoTor.WindVector res = resolveWind_toLegIndex(routeTemplate, legIndex, nextLeg, out dataAvailable);
            if (dataAvailable)
            {
                Leg propStore = routeTemplate.namesInitialized[legIndex];
                double[] userPos = RemoveOutline();
                double courseDist = BeldaLor.util.distance(userPos[0], userPos[1], propStore._calc_Lat, propStore._calc_Lon);
                CyvoTor.WindVector tmpWind = PathTree.EditClient.DisconnectMenu();
                if (tmpWind != null)
                {
                    res = tmpWind.interpolate(res, courseDist / 50.0);
                }
            }
            return res;
        }

        /// <summary>
        /// Picks a wind for the leg. The leg's own wind comes first. If the leg has none, the
        /// estimate is built from the DisconnectMenu wind, the next downstream leg wind and the
        /// perfInit[0].namesAvailable wind. That estimate is shifted to the leg's _actAlt, or else
        /// its alt, when either is known.
        /// </summary>
        internal CyvoTor.WindVector resolveWind_toLegIndex(OptionsCollection.PluginEditor routeTemplate, int legIndex, bool nextLeg, out bool dataAvailable)
        {
            // local winds

            Leg propStore = routeTemplate.namesInitialized[legIndex] ;

            if (propStore.wind != null)
            {
                dataAvailable = true;
                return propStore.wind;
            }
            dataAvailable = false;


            int? altrestriction;
            if (propStore._actAlt != null)
                altrestriction = propStore._actAlt;
            else if (propStore.alt.HasValue == false)
                altrestriction = null;
            else
                altrestriction = (int)propStore.alt;

            Leg nextWindLeg = null;
            // The scan starts at legIndex itself. That leg already has no wind here, so the match
            // is the first later leg that has one.
            for (int curLegIndex = legIndex; curLegIndex < routeTemplate.namesInitialized.Count; curLegIndex++)
            {
                if (routeTemplate.namesInitialized[curLegIndex].wind != null)
                {
                    nextWindLeg = routeTemplate.namesInitialized[curLegIndex];
                    break;
                }
            }
            double[] pos = RemoveOutline();

            double dist = BeldaLor.util.distance(pos[0], pos[1], propStore._calc_Lat, propStore._calc_Lon);

            CyvoTor.WindVector nextWindVector = PathTree.EditClient.DisconnectMenu();


            // Without a DisconnectMenu wind, the downstream leg wind comes first, then the
            // perfInit wind. The perfInit wind is used only when the leg is within 100. Beyond
            // that the method returns null, whatever nextLeg says.
            if (nextWindVector == null)
            {

                if (nextWindLeg != null)
                {
                    nextWindVector = nextWindLeg.wind;
                }
                else if (perfInit[0].namesAvailable != null)
                {
                    if(dist > 100 )
                    {
                        return null;
                    }
                    nextWindVector = perfInit[0].namesAvailable;
                }

                if (nextWindVector != null)
                {
                    if (altrestriction != null)
                    {
                        // The wind is converted from the perfInit[0].dataAvailable altitude to the
                        // leg's altitude.
                        nextWindVector = nextWindVector.fromAltToAlt(perfInit[0].dataAvailable, altrestriction.Value);
                    }

                }

                return nextWindVector;
            }

            if (nextWindLeg != null)
            {


                // Within 100, the DisconnectMenu wind is blended toward the downstream leg wind by
                // the ratio of the two distances. For example, a leg 40 away and a wind leg 80
                // away give 0.5. The factor becomes 1 when the leg is farther than the wind leg,
                // or when the wind leg is under 1 away.
                if (dist < 100)
                {
                    double prevDist = BeldaLor.util.distance(pos[0], pos[1], nextWindLeg._calc_Lat, nextWindLeg._calc_Lon);
                    double fact = dist > prevDist || prevDist < 1 ? 1 : dist / prevDist;
                    nextWindVector = nextWindVector.interpolate(nextWindLeg.wind , fact);
                }
                else
                {
                    nextWindVector = nextWindLeg.wind;
                }

                if (altrestriction != null)
                {
                    nextWindVector = nextWindVector.fromAltToAlt(perfInit[0].dataAvailable, altrestriction.Value);
                }

            }

            else if (perfInit[0].namesAvailable != null)
            {
                // Beyond 100, this returns null unless the leg is flagged as the next one.
                if (dist > 100 && nextLeg == false)
                {
                    return null;
                }
                // The factor is the leg altitude, or the current altitude when none is set, over
                // the perfInit[0].dataAvailable altitude. For example, 17500 over 35000 gives 0.5.
                double fact = (altrestriction == null ? PathTree.EditClient.altitude : altrestriction.Value) / (double)perfInit[0].dataAvailable;
                nextWindVector = nextWindVector.interpolate(perfInit[0].namesAvailable, fact);
            }
            else
            {
                if (dist > 100 && nextLeg == false)
                {
                    return null;
                }
                if (altrestriction != null)
                {
                    // With no other wind source, the DisconnectMenu wind is only converted from
                    // the current altitude to the leg's altitude.
                    nextWindVector = nextWindVector.fromAltToAlt((int)PathTree.EditClient.altitude, altrestriction.Value);
                }
            }

            return nextWindVector;
        }



        /// <summary>
        /// Reports whether the position is still tied to the segment from leg 0 to leg 1. Fewer
        /// than two legs gives false, and a holding leg 1 gives true. A cross-track error over 3
        /// gives false. Within 3 of either end gives true. Otherwise it gives true only when the
        /// bearings to the two ends differ by more than 90, which places the position between them.
        /// </summary>
        bool courseDiverges(List<Leg> legs)
        {
            if (legs == null)
            {
                return false;
            }
            if (legs.Count < 2)
            {
                return false;
            }
            double pLat, pLon;


            double[] pos = RemoveOutline();
            pLat = pos[0];
            pLon = pos[1];

            double a_lat = (double)legs[0]._calc_Lat;
            double a_lon = (double)legs[0]._calc_Lon;
            double b_lat = (double)legs[1]._calc_Lat;
            double b_lon = (double)legs[1]._calc_Lon;
            if (legs[1].isHolding)
            {
                return true;
            }

            double zzB = BeldaLor.util.trueBearing(a_lat, a_lon, b_lat, b_lon);

            if (Math.Abs(BeldaLor.util.crossTrackError(a_lat, a_lon, zzB, pLat, pLon)) > 3)
            {
                return false;
            }

            if (BeldaLor.util.distance(pLat, pLon, a_lat, a_lon) <= 3)
            {
                return true;
            }

            if (BeldaLor.util.distance(pLat, pLon, b_lat, b_lon) <= 3)
            {
                return true;
            }


            double zzPlegA = BeldaLor.util.trueBearing(pLat, pLon, a_lat, a_lon);
            double zzPlegB = BeldaLor.util.trueBearing(pLat, pLon, b_lat, b_lon);
            if (Math.Abs(BeldaLor.util.headingDelta(zzPlegA, zzPlegB)) > 90)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries to build a path from the position, along the current true track, to a point on the
        /// inbound course to leg 1, and then to leg 1. The result is false, with interceptData left
        /// null, when the track opposes the course or no intersection exists. It is also false when
        /// the intersection lies behind, or when the intersection-to-leg-1 leg runs against the
        /// course.
        /// </summary>
        bool intercept2_planned(List<Leg> legs, out List<BeldaLor.RouteItem> interceptData)
        {
            interceptData = null;
            if (legs == null)
            {
                return false;
            }
            if (legs.Count < 2)
            {
                return false;
            }

            double pLat, pLon;

            double[] pos = RemoveOutline();
            pLat = pos[0];
            pLon = pos[1];

            double a_lat = (double)legs[0]._calc_Lat;
            double a_lon = (double)legs[0]._calc_Lon;
            double b_lat = (double)legs[1]._calc_Lat;
            double b_lon = (double)legs[1]._calc_Lon ;

            // Taking the bearing from b back to a and subtracting 180 gives the course along a to
            // b as it arrives at b. The value can be negative, such as 30 − 180 = −150.
            double curHdg = BeldaLor.util.trueBearing(b_lat, b_lon, a_lat, a_lon) - 180;
            double trueHdg = PathTree.EditClient.trueTrack;

            if (Math.Abs(BeldaLor.util.headingDelta(trueHdg, curHdg)) >= 90)
            {
                return false;
            }
            List<BeldaLor.RouteItem> rtItems = new List<BeldaLor.RouteItem>();

            rtItems.Add(new BeldaLor.RouteItem(BeldaLor.RouteItem.ItemTypeEnum.Waypoint, pLat, pLon));

            double intLat = 0, intLon = 0;

            // The intersection is sought on the line through b, along the reciprocal of that
            // course.
            if (BeldaLor.util.intersect(pLat, pLon, trueHdg, b_lat, b_lon, curHdg - 180, ref intLat, ref intLon) == false)
            {
                return false;
            }
            rtItems.Add(new BeldaLor.RouteItem(BeldaLor.RouteItem.ItemTypeEnum.StraightPathTo, intLat, intLon, null
                , null, null, 1, false, false, false, MenuItemDesigner.parentVersion));
            rtItems.Add(new BeldaLor.RouteItem(BeldaLor.RouteItem.ItemTypeEnum.StraightPathTo, b_lat, b_lon, null
                , null, null, 1, false, false, false, MenuItemDesigner.parentVersion));

            if (Math.Abs(BeldaLor.util.headingDelta(BeldaLor.util.trueBearing(pLat, pLon, intLat, intLon), trueHdg)) >= 90)
            {
                return false;
            }

            double intHdg = BeldaLor.util.trueBearing(intLat, intLon, b_lat, b_lon);
            if (Math.Abs(BeldaLor.util.headingDelta(curHdg, intHdg)) >= 90)
            {
                return false;
            }


            interceptData = RegisterTemplate(rtItems
                , legs
                );
            // A trailing StraightPathTo item that RegisterTemplate returns is dropped from the
            // stored plan.
            if (interceptData.Last().itemType == BeldaLor.RouteItem.ItemTypeEnum.StraightPathTo)
            {
                interceptData.RemoveAt(interceptData.Count - 1);
            }

            return true;
        }


        /// <summary>
        /// Returns true when the aircraft is off the planned course or has an intercept plan, and
        /// in that case it sends no update. When leg 1 is a direct-to, it returns true at once,
        /// with no intercept data computed or stored. isAfterth becomes true only when an intercept
        /// plan exists while the aircraft is still on the segment.
        /// </summary>
        internal bool setIntercept(out bool isAfterth, bool notOnInterceptOnly, bool storeInterceptData)
        {
            isAfterth = false;
            OptionsCollection.PluginEditor routeTemplate = routes[0].ToggleProject;


            if (routeTemplate == null)
            {
                return false;
            }

            if (routeTemplate.namesInitialized.Count > 1 && routeTemplate.namesInitialized[1]._isDirectTo == true)
            {
                isAfterth = false;
                return true;
            }

            bool courseDiverge = courseDiverges(routeTemplate.namesInitialized);

            List<BeldaLor.RouteItem> interceptData;

            // The intercept plan is computed even when the course already diverges, so stored data
            // and isAfterth reflect it either way.
            if (intercept2_planned(routeTemplate.namesInitialized, out interceptData))
            {
                if (!courseDiverge)
                {
                    isAfterth = true;
                }
                courseDiverge = true;
            }

            if (storeInterceptData)
            {
                // The plan is stored before the early return. When there is no plan, an empty
                // array is stored rather than null.
                routes[0].interceptData = interceptData == null ? new BeldaLor.RouteItem[0] : interceptData.ToArray();
            }

            if (courseDiverge)
            {
                return true;
            }

            // When on course, only notOnIntercept is updated if notOnInterceptOnly is set.
            // Otherwise GenerateStream runs on notOnIntercept, endOfRoute and selectActiveWpt, in
            // that order.
            if (notOnInterceptOnly)
            {
                notOnIntercept.BatchBuildMethod();
            }
            else
            {
                notOnIntercept.GenerateStream();
                endOfRoute.GenerateStream();
                selectActiveWpt.GenerateStream();
            }

            return false;
        }



        #endregion

    }
}
