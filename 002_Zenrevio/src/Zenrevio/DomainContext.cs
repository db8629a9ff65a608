/*
 * Holds the flight-management state of one aircraft in this part of a partial class. It covers
 * routes, performance-init entries, MCP and autopilot values, V-speeds, thrust-reduction and
 * acceleration heights, and message tokens. Many properties are computed on each read from live
 * aircraft data reached through PathTree.EditClient, such as radio altitude, altitude, bleeds and
 * the speed-reference and N1 switches, so their results follow the current aircraft state.
 * activeThrustLimit picks a limit from the override, the cutback window and the flight phase.
 * TestPane turns that limit into a left/right N1 pair, which n1, fmsN1 and RemoveAssistant read.
 * The setters for climb, cruise and descent modes clear the matching modification and mark VNAV
 * dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed partial class DomainContext : Element
    {
        /// <summary>
        /// Backing delegate for DeploySolution; only the event accessors below write it.
        /// </summary>
        TreeNodeResolver onMCPPowerChange;
        /// <summary>
        /// Each accessor reads the current delegate, builds the combined or reduced one, and
        /// installs it with CompareExchange only if the field still holds the value that was read.
        /// If another thread changed the field in between, the loop retries, so concurrent
        /// subscribe or unsubscribe calls are not lost.
        /// </summary>
        public event TreeNodeResolver DeploySolution
        {
            add
            {
                TreeNodeResolver current, updated;
                do
                {
                    current = onMCPPowerChange;
                    updated = (TreeNodeResolver)Delegate.Combine(current, value);
                } while (current != Interlocked.CompareExchange(ref onMCPPowerChange, updated, current));
            }
            remove
            {
                TreeNodeResolver current, updated;
                do
                {
                    current = onMCPPowerChange;
                    updated = (TreeNodeResolver)Delegate.Remove(current, value);
                } while (current != Interlocked.CompareExchange(ref onMCPPowerChange, updated, current));
            }
        }

        public FlightPhaseEnum flightPhase { get; private set; }

        /// <summary>
        /// Yields 0 only when perf init is active and has no pending modification, and 1 otherwise.
        /// For example, active with a modification gives 1. viewPerfInit and flightLevel both read
        /// the entry this index selects.
        /// </summary>
        int perfInitViewIndex { get { return (perfInitActive && !perfInitHasMod) ? 0 : 1; } }

        public MenuItemTree viewPerfInit { get { return perfInit[perfInitViewIndex]; } }

        /// <summary>
        /// These flags are fixed positions in flightModeBool: 4 for Mach speed, 14 and 15 for the
        /// flight-director failures, 16 for autothrottle failure.
        /// </summary>
        public bool speedInMach { get { return flightModeBool[4]; } }

        public bool fd1FailFlag { get { return flightModeBool[14]; } }

        public bool fd2FailFlag { get { return flightModeBool[15]; } }

        public bool atFailFlag { get { return flightModeBool[16]; } }

        public FlightPhaseEnum vnavState;


        /// <summary>
        /// Entry 0 is the route read by originAirport, destinationAirport, flightPlan and
        /// SearchPlugin, so those members need it non-null.
        /// </summary>
        public OptionsCollection[] routes = new OptionsCollection[8];

        public int? initialFlaps;

        public double oat;
        public double tat;

        public MethodToken Aas;

        public ToolbarProvider minimums;

        /// <summary>The FMS at power-up (CloseClient), with its altitude alerts and minimums.</summary>
        internal DomainContext()
        {
            Aas = new MethodToken(this);
            minimums = new ToolbarProvider(this);
            CloseClient();
        }

        /// <summary>
        /// Indexed by perfInitViewIndex (0 or 1); OrderServer reads entry 0 for its altitude
        /// threshold whenever perf init is active.
        /// </summary>
        MenuItemTree[] perfInit;

        public Weight? landWeight;

        internal bool perfInitHasMod, perfInitActive;




        public double fdPitch, fdBank;

        /// <summary>
        /// Slot 2 is what vnavEngaged and GAArmed test, and slot 0 is what the TOGA branch of
        /// TestPane compares with GA_INIT.
        /// </summary>
        public NavModeEnum[] flightModes = new NavModeEnum[5];
        public string[] afdsStatus = new string[7];

        public bool[] flightModeBool = new bool[24];
        public int navSource;

        EFIS[] Efis = new EFIS[2] { new EFIS(), new EFIS() };

        public bool iasFlashingA, iasFlashingB;

        public int[] routePlanCenter = new int[2];

        public bool landAltIsOrigin;

        /// <summary>
        /// ProcessAssistant reads only element 0 of the default climb or descent arrays. The mod
        /// arrays and the Mod flags are kept alongside them.
        /// </summary>
        public int[] defaultSpeedRestrictionClimb, defaultSpeedRestrictionDes;
        public int[] modDefaultSpeedRestrictionClimb, modDefaultSpeedRestrictionDes;
        public bool defaultSpeedRestrictionClimbMod, defaultSpeedRestrictionDesMod;



        public double? cgTrim;

        public int? transLevel;

        public IVolatileWaypoint vbaWaypoint;
        public int vbaAlt;

        public SolutionSet[] CDUFixes = new SolutionSet[4];


        public int[] desForecastTaiAlts;

        bool vnavDirty;

        internal bool[] displayInhibit = new bool[11];

        public double posShiftBearing, posShiftDistance;
        public string armedPositionShift;

        public int engOut;

        public int? thrustReduction, accelHeight, eoAccelHeight;

        public string runwayCondition;

        public int? runwayHeading;

        public float? runwaySlope;
        public WindVector runwayWind;

        public int? vrefFlap;


        /// <summary>
        /// Raw FMC-entered Vref; vrefSpeed may return a switch value instead, while fmcVrefSpeed
        /// always returns this one.
        /// </summary>
        public int? _vrefSpeed;
        public int vrefWind;

        public int currentAccelHeight
        {
            get
            {
                // Falls back to 800 when an engine has failed and to 1000 otherwise, used only
                // while the matching height has not been entered.
                return engineFailure ? (eoAccelHeight ?? 800) : (accelHeight ?? 1000);
            }
        }

        public bool aboveAccelHeight
        {
            get
            {
                // Strictly greater: at exactly the acceleration height the aircraft does not count
                // as above it.
                return PathTree.EditClient.getRadioAlt > currentAccelHeight;
            }
        }

        public int actThrustReduction
        {
            // Defaults to 1500 when no thrust-reduction height is entered. cutBackActive uses this
            // as the lower edge of its window.
            get { return thrustReduction ?? 1500; }
        }

        public bool crzAltReached;
        public bool inCruiseDescent;

        public bool edCancel;

        climbModeEnum _climbMode, _crzMode, _desMode;

        public climbModeEnum? modClimbMode, modCrzMode, modDesMode;

        /// <summary>
        /// The getter returns element 2 of the speed-reference switch's array while that switch's
        /// DetachPciture is true, and the stored FMC value otherwise. The setter always stores the
        /// value. When the value is non-null, it also passes the value plus vrefWind to Vnav, so
        /// 140 with vrefWind 5 sends 145. Setting null clears the value without notifying Vnav.
        /// </summary>
        public int? vrefSpeed
        {
            get
            {
                if (PathTree.EditClient.misc.spdRefSwitch.DetachPciture)
                    return PathTree.EditClient.misc.spdRefSwitch.BatchBuildStub()[2];
                else
                    return _vrefSpeed;
            }
            set
            {
                _vrefSpeed = value;
                if (value != null)
                    Vnav.BatchBuildMethod((int)value + vrefWind);
            }
        }

        public int? fmcVrefSpeed { get { return _vrefSpeed; } }

        /// <summary>
        /// Any assignment, even of the same value, drops the pending climb-mode modification and
        /// flags VNAV for recalculation. The cruise and descent setters below follow the same rule.
        /// </summary>
        public climbModeEnum climbMode
        {
            get
            {
                return _climbMode;
            }
            set
            {
                _climbMode = value;
                modClimbMode = null;
                vnavDirty = true;
            }
        }

        public climbModeEnum crzMode
        {
            get
            {
                return _crzMode;
            }
            set
            {
                _crzMode = value;
                modCrzMode = null;
                vnavDirty = true;
            }
        }

        public climbModeEnum desMode
        {
            get
            {
                return _desMode;
            }
            set
            {
                _desMode = value;
                modDesMode = null;
                vnavDirty = true;
            }
        }


        public double? milesToTOD, milesToTOC, milesToED;
        public DateTime? etaTOD, etaTOC, etaED;

        public bool qrhOn;

        public bool inhibitUnableCrz;

        public PackageOptions autoTuner;

        public bool dmeUpdate, vorUpdate, gpsUpdate, locUpdate;

        public bool insufficientFuel, usingReserve;

        public int[] fmcVspeeds { get; private set; }

        [SDKBinding("aircraft.fms.origin", "Origin airport of FMS route")]
        public string originAirport
        {
            get { return routes[0].BatchBuildMethod; }
        }

        [SDKBinding("aircraft.fms.destination", "Destination airport of FMS route")]
        public string destinationAirport
        {
            get
            {
                return routes[0].NavigateConnection;
            }
        }

        /// <summary>
        /// Reads dataAvailable from whichever perfInit entry perfInitViewIndex selects. While a
        /// modification is pending, this shows entry 1 rather than the active entry.
        /// </summary>
        [SDKBinding("aircraft.fms.cruiseAlt", "FMS cruise alt in feet")]
        public int flightLevel
        {
            get
            {
                MenuItemTree perfInit = viewPerfInit;
                return perfInit.dataAvailable;
            }
        }

        [SDKBinding("aircraft.fms.flightNumber", "FMS flightnumber")]
        public string flightNumber { get; set; }

        [SDKBinding("aircraft.fms.route", "FMS LNAV route in waypoint/airway format")]
        public string flightPlan
        {
            get
            {
                return routes[0].ClearContext();
            }
        }
        [SDKBinding("aircraft.tailNumber", "Aircraft tailnumber as configured in the configuration screen")]
        public string tailnumber
        {
            get { return DiskSet.instance.configuration.childSession; }
        }

        /// <summary>
        /// With the speed-reference switch on, V1 and VR come from the switch, but the third
        /// element (V2) still comes from fmcVspeeds, so fmcVspeeds must be non-null in that case.
        /// The setter writes only the FMC copy.
        /// </summary>
        public int[] vSpeeds
        {
            get
            {
                if (PathTree.EditClient.misc.spdRefSwitch.DetachPciture)
                {
                    int[] vSpeeds = PathTree.EditClient.misc.spdRefSwitch.BatchBuildStub();
                    return new int[] { vSpeeds[0], vSpeeds[1], fmcVspeeds[2] };
                }
                else
                    return fmcVspeeds;
            }
            set
            {
                fmcVspeeds = value;
            }
        }

        /// <summary>
        /// Null when no speeds are available, otherwise element 2 of the combined vSpeeds array.
        /// </summary>
        public int? v2
        {
            get
            {
                int[] vSpeeds = this.vSpeeds;
                if (vSpeeds == null)
                    return null;
                return vSpeeds[2];
            }
        }

        public int actRestoreHeight
        {
            // Defaults to 3000 when no restore height is entered; it is the upper edge for
            // cutBackActive and beforeCutback.
            get { return restoreHeight ?? 3000; }
        }

        /// <summary>
        /// ALT in the pitch slot counts as VNAV engaged, alongside the two VNAV modes.
        /// </summary>
        public bool vnavEngaged
        {
            get
            {
                return flightModes[2] == NavModeEnum.VNV_THRUST ||
                    flightModes[2] == NavModeEnum.VNV_PATH ||
                    flightModes[2] == NavModeEnum.ALT;
            }
        }

        /// <summary>
        /// True only with cutback armed and radio altitude strictly between the thrust-reduction
        /// and restore heights. With the defaults 1500 and 3000, 2000 ft gives true, while exactly
        /// 1500 or 3000 gives false.
        /// </summary>
        public bool cutBackActive
        {
            get
            {
                if (!cutBack)
                    return false;
                double radioAlt = PathTree.EditClient.getRadioAlt;
                return radioAlt < actRestoreHeight && radioAlt > actThrustReduction;
            }
        }

        /// <summary>
        /// Unlike cutBackActive, this has no lower bound: any radio altitude under the restore
        /// height counts, including the ground roll.
        /// </summary>
        public bool beforeCutback
        {
            get
            {
                if (!cutBack)
                    return false;
                return PathTree.EditClient.getRadioAlt < actRestoreHeight;
            }
        }

        public bool[] cduCallLights;
        public bool[] cduOffsetLights;

        public int mcpAlt, mcpHeading, mcpSpeed, mcpVS, mcpBankLimit;
        public int course1, course2;
        public int fmsTargetAlt;

        public double toDerateTemp;
        public ThrustLimitEnum toDerate, climbDerate, thrustlimitOverride;
        public ThrustLimitEnum? engineoutTakeoffOverride, goAroundOverride;

        public bool cutBack;
        public int? restoreHeight;
        public int restoreAlt;

        public bool showFMSIntercept;
        public int? interceptCourse;
        public double? showNDInterceptCourse;

        bool mcpBacklight;
        bool lightTest;
        bool mcpPower;

        public bool showPosInit
        {
            get
            {
                return PathTree.EditClient.navigation.adirs.SearchBuilder();
            }
        }

        public bool showIRSHdg
        {
            get
            {
                return PathTree.EditClient.navigation.adirs.irs.Any(i => i.needHeading);
            }
        }


        /// <summary>
        /// Null while no LNAV distance solver is set; otherwise the solver gets the first two
        /// elements of the active waypoint position.
        /// </summary>
        public double? UnregisterProcess()
        {
            if (LNAVDistanceSolver == null)
                return null;
            double[] active = RemoveOutline();
            return LNAVDistanceSolver.DetachPciture(active[0], active[1]);
        }

        BookmarkToken dragRequired = new BookmarkToken();
        BookmarkToken thrustRequired = new BookmarkToken();
        BookmarkToken courseMismatch = new BookmarkToken();

        /// <summary>
        /// Armed only in FINAL_DESCENT. When EditClient.OrderServer() is true, it also needs radio
        /// altitude at or below 2000 ft or GS in pitch slot 2. When that call is false, final
        /// descent alone arms it.
        /// </summary>
        internal bool GAArmed
        {
            get
            {
                if (flightPhase != ObdeTro.FlightPhaseEnum.FINAL_DESCENT)
                    return false;

                if (PathTree.EditClient.OrderServer())
                    return PathTree.EditClient.getRadioAlt <= 2000 || flightModes[2] == NavModeEnum.GS;
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Precedence: any override other than FULL_THRUST wins, so FULL_THRUST acts as "no
        /// override"; next comes the cutback window, then the flight phase. In CLIMB the engine-out
        /// override beats the go-around override, which beats the climb derate. Every other phase
        /// gives TOGA when go-around is armed and CRZ otherwise.
        /// </summary>
        public ThrustLimitEnum activeThrustLimit
        {
            get
            {
                if (thrustlimitOverride != ThrustLimitEnum.FULL_THRUST)
                    return thrustlimitOverride;

                if (cutBackActive)
                    return ThrustLimitEnum.CLB_CTBK;

                switch (flightPhase)
                {
                    case ObdeTro.FlightPhaseEnum.TAKEOFF:
                    case ObdeTro.FlightPhaseEnum.CONFIRM:
                        return toDerate;

                    case ObdeTro.FlightPhaseEnum.CLIMB:

                        return engineoutTakeoffOverride ?? goAroundOverride ?? climbDerate;

                    default:


                        if (GAArmed)
                            return ThrustLimitEnum.TOGA;
                        else
                            return ThrustLimitEnum.CRZ;
                }
            }
        }


        /// <summary>
        /// Returns element 0 of the default climb or descent restriction, or null when that array
        /// is unset; the modified arrays are not consulted.
        /// </summary>
        internal int? ProcessAssistant(bool climb)
        {
            int[] restrictions = climb ? defaultSpeedRestrictionClimb : defaultSpeedRestrictionDes;
            if (restrictions != null)
                return restrictions[0];
            return null;
        }

        /// <summary>
        /// The N1 switch's own value replaces the computed limit while its FormatContext is true;
        /// fmsN1 below always gives the computed pair.
        /// </summary>
        public float[] n1
        {
            get
            {
                if (PathTree.EditClient.misc.n1Switch.FormatContext)
                    return PathTree.EditClient.misc.n1Switch.DetachPciture;
                else
                    return TestPane(activeThrustLimit);
            }
        }

        public float[] fmsN1
        {
            get
            {
                return TestPane(activeThrustLimit);
            }
        }

        bool armVspeedGates;

        BookmarkToken navDataOutOfDate = new BookmarkToken();

        /// <summary>
        /// Returns three values. The first comes from PackageDictionary with the flap setting,
        /// landing weight in tonnes and 1.3. The second is the aircraft's Vref, replaced by the
        /// minimum when it reads 0. The third is that minimum. With no landing weight, 60000 kg is
        /// assumed, so 60 is passed.
        /// </summary>
        public float[] speedLimits
        {
            get
            {
                int flapSetting = PathTree.EditClient.IncreaseDirectory();
                Weight landWeight = ToggleStub() ?? Weight.fromKg(60000);
                float vref = (float)PathTree.EditClient.BatchBuildPackage(), minvref = (float)PackageDictionary.CloneAssistant(PathTree.EditClient.InsertCondition(), flapSetting, PathTree.EditClient.gearDown, PathTree.EditClient.SortView());

                if (vref == 0)
                    vref = minvref;

                return new float[3]
                {
                    (float)PackageDictionary.DetachMethod(flapSetting, landWeight.kg / 1000, 1.3),
                    vref,
                    minvref
                };
            }
        }

        /// <summary>
        /// Scales the cross-track error from the IAN anchor course to the active waypoint by -2.5
        /// over ground speed and clamps the result to ±2.5. For example, an error of 100 at ground
        /// speed 50 gives -5, clamped to -2.5. Zero ground speed gives an infinity, which clamps; a
        /// NaN fails both comparisons and is returned as is. ianData must be non-null.
        /// </summary>
        public double ExitDisk()
        {
            double[] activeWaypointpos = RemoveOutline();
            double groundSpeed, trackAngle;
            PathTree.EditClient.navigation.navPerformance.ProcessPage(out groundSpeed, out trackAngle);
            double output = -2.5 * BeldaLor.util.crossTrackError(ianData.anchorLat, ianData.anchorLon, ianData.trueCourse, activeWaypointpos[0], activeWaypointpos[1]) / groundSpeed;
            if (output > 2.5)
                output = 2.5;
            else if (output < -2.5)
                output = -2.5;

            return output;
        }

        ActionSet navigation => PathTree.EditClient.navigation;

        /// <summary>
        /// Distance from the IAN anchor point to the active waypoint; SelectClient uses it to place
        /// the glide-path height.
        /// </summary>
        public double CheckEditor()
        {
            double[] activeWaypointpos = RemoveOutline();
            return BeldaLor.util.distance(ianData.anchorLat, ianData.anchorLon, activeWaypointpos[0], activeWaypointpos[1]);
        }

        /// <summary>
        /// Computes the glide-path height at the current distance as ianData.alt plus distance ×
        /// 6076.12 × tan(gpa in degrees). Ground speed here comes from CopyActivator, not from
        /// ProcessPage as in ExitDisk.
        /// </summary>
        public double SelectClient()
        {
            double groundSpeed, trackAngle;
            PathTree.EditClient.navigation.navPerformance.CopyActivator(out groundSpeed, out trackAngle);
            double distToWpt = CheckEditor();
            // Example: alt 1000, distance 3, gpa 3 gives 3 × 6076.12 × 0.0524 ≈ 955, so the height
            // is about 1955.
            double gpaHeight = ianData.alt + distToWpt * 6076.12 * Math.Tan(ianData.gpa * Math.PI / 180);
            // Positive when ToggleAddin() is above the path, scaled by 2.5 over ground speed and
            // then clamped to ±2.5 like ExitDisk.
            double output = 2.5 * (ToggleAddin() - gpaHeight) / groundSpeed;
            if (output > 2.5)
                output = 2.5;
            else if (output < -2.5)
                output = -2.5;

            return output;
        }

        /// <summary>
        /// Null without a landing weight; otherwise adds 5 to the first element PackageDictionary
        /// returns for that weight.
        /// </summary>
        public int? RebuildDockingPane()
        {
            Weight? ldgWt = ToggleStub();
            if (ldgWt == null)
                return null;
            return PackageDictionary.SearchDomain((Weight)ldgWt)[0] + 5;
        }

        readonly BookmarkToken endOfRoute = new BookmarkToken();

        internal BookmarkToken takeoffSpeedsDeleted = new BookmarkToken();

        readonly BookmarkToken cutbackDisarmed = new BookmarkToken();

        /// <summary>
        /// The result is passed as the thrust rating to DetachWindow. With the ENGINE_RATING setup
        /// item equal to 1, D_TO_1 gives 24, TO gives 26 and any other limit 22. Otherwise TO gives
        /// 24 and everything else 22.
        /// </summary>
        public int SearchEditor(ThrustLimitEnum limit)
        {
            if (OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.ENGINE_RATING) == 1)
            {
                switch (limit)
                {
                    case ThrustLimitEnum.D_TO_1:
                        return 24;
                    case ThrustLimitEnum.TO:
                        return 26;
                }
                return 22;
            }
            if (limit != ThrustLimitEnum.TO)
                return 22;
            return 24;
        }

        /// <summary>
        /// Always returns a fresh two-element array, left engine then right, so callers may scale
        /// it in place.
        /// </summary>
        public float[] TestPane(ThrustLimitEnum limit)
        {
            switch (limit)
            {
                case ThrustLimitEnum.TO:
                case ThrustLimitEnum.D_TO_1:
                case ThrustLimitEnum.D_TO_2:
                    {
                        // An unknown outside air temperature yields a NaN pair, which
                        // RemoveAssistant reports as an FMC N1 limit error.
                        if (Double.IsNaN(oat))
                            return new float[2] { float.NaN, float.NaN };

                        // A set assumed temperature replaces the OAT as the lookup temperature and
                        // sets the derate flag; the real OAT is still passed as the last argument.
                        double localoat = Double.IsNaN(toDerateTemp) ? oat : toDerateTemp;
                        bool derate = !Double.IsNaN(toDerateTemp);
                        double alt = PathTree.EditClient.altitude;
                        int thrustRating = SearchEditor(limit);
                        // A side counts as bleed-off when its pack mode is 0 or its bleed switch
                        // is off, evaluated separately for each engine.
                        bool bleedLeft = PathTree.EditClient.pneumatic.pack1Mode == 0 || !PathTree.EditClient.pneumatic.bleedLeftOn;
                        bool bleedRight = PathTree.EditClient.pneumatic.pack2Mode == 0 || !PathTree.EditClient.pneumatic.bleedrightOn;

                        float n1LImit = (float)PackageDictionary.DetachWindow(localoat, alt, UnregisterPackage().qnhMillibar, bleedLeft, false, thrustRating, derate, oat);
                        float n1RImit = (float)PackageDictionary.DetachWindow(localoat, alt, UnregisterPackage().qnhMillibar, bleedRight, false, thrustRating, derate, oat);

                        return new float[2] { n1LImit, n1RImit };
                    }

                case ObdeTro.ThrustLimitEnum.TOGA:
                    {
                        // With GA_INIT in mode slot 0, the lookup temperature is fixed at 60
                        // instead of the OAT.
                        bool isApproachClimb = flightModes[0] == ObdeTro.NavModeEnum.GA_INIT;
                        double alt = PathTree.EditClient.altitude;
                        double localoat = isApproachClimb ? 60 : oat;

                        float n1LImit = (float)PackageDictionary.DetachWindow(localoat, alt, UnregisterPackage().qnhMillibar, (PathTree.EditClient.pneumatic.SavePackage(0)), false, (int?)null);
                        float n1RImit = (float)PackageDictionary.DetachWindow(localoat, alt, UnregisterPackage().qnhMillibar, (PathTree.EditClient.pneumatic.SavePackage(1)), false, (int?)null);

                        return new float[2] { n1LImit, n1RImit };
                    }

                case ThrustLimitEnum.CLB:
                case ThrustLimitEnum.CLB_1:
                case ThrustLimitEnum.CLB_2:
                    {
                        // Uses the limit argument, so the fraction follows the requested limit.
                        // Anything other than CLB or CLB_1 gets the 0.94 factor.
                        double percentN1 = limit == ThrustLimitEnum.CLB ? 1 : limit == ThrustLimitEnum.CLB_1 ? .97 : .94;
                        double alt = PathTree.EditClient.altitude;

                        // Blends the derate toward full thrust by altitude. CLB_2 (0.94) at 7500
                        // ft gives 1 − 0.06 × 0.5 = 0.97, at 0 ft stays 0.94, and at 15000 ft or
                        // above is 1.
                        if (alt > 15000)
                            percentN1 = 1;
                        else
                            percentN1 = 1 - (1 - percentN1) * (1 - alt / 15000); //if at 15,000, give full thrust, else increase toward full thrust at 15,000.

                        // Unlike the takeoff branch, this one uses TAT and takes the pressure from
                        // CleanAction()[0] instead of UnregisterPackage().
                        float n1LImit = (float)(percentN1 * PackageDictionary.DetachWindow(tat, alt, CleanAction()[0].qnhMillibar, (PathTree.EditClient.pneumatic.SavePackage(0)), true, (int?)null));
                        float n1RImit = (float)(percentN1 * PackageDictionary.DetachWindow(tat, alt, CleanAction()[0].qnhMillibar, (PathTree.EditClient.pneumatic.SavePackage(1)), true, (int?)null));

                        return new float[2] { n1LImit, n1RImit };
                    }


                case ObdeTro.ThrustLimitEnum.CLB_CTBK:
                    {
                        // Cutback thrust is 90% of the undereated CLB pair; the recursive call
                        // returns a new array, so scaling it changes nothing else.
                        float[] normalCLB = TestPane(ThrustLimitEnum.CLB);

                        normalCLB[0] *= .9f;
                        normalCLB[1] *= .9f;

                        return normalCLB;
                    }

                // CRZ, IDLE and any other limit return fixed pairs that do not depend on
                // temperature or altitude.
                case ObdeTro.ThrustLimitEnum.CRZ:
                    {
                        return new float[2] { 91.8f, 91.8f };
                    }

                case ObdeTro.ThrustLimitEnum.IDLE:
                    {
                        return new float[2] { 99.8f, 99.8f };
                    }

                default:
                    {
                        return new float[2] { 90, 90 };
                    }
            }
        }


        /// <summary>
        /// For climb, returns false unless perf init is active with a value in
        /// perfInit[0].namesInitialized, then compares ToggleAddin() with it. For descent, an
        /// entered transLevel wins, falling back to that same perf-init value only when perf init
        /// is active. No value means false. For example, transLevel 18000 with ToggleAddin() 18500
        /// gives true.
        /// </summary>
        public bool OrderServer(bool climb)
        {
            if (climb)
            {
                if (!perfInitActive || perfInit[0].namesInitialized == null)
                    return false;

                return ToggleAddin() > perfInit[0].namesInitialized.Value;
            }
            else
            {
                int? transLevel = this.transLevel ?? (perfInitActive ? perfInit[0].namesInitialized : null);
                return transLevel != null && ToggleAddin() > transLevel;
            }
        }

        /// <summary>
        /// True when any EFIS returned by CleanAction is in PLN mode.
        /// </summary>
        public bool planMode
        {
            get
            {
                return CleanAction().Any(e => e.mode == ObdeTro.EFIS.EfisModeEnum.PLN);
            }
        }

        readonly BookmarkToken resetMCPAlt = new BookmarkToken();
        readonly BookmarkToken resetMCPAlt2 = new BookmarkToken();

        readonly BookmarkToken notOnIntercept = new BookmarkToken();


        public bool flapDisplayInTakeofFMode;

        internal BookmarkToken selectActiveWpt = new BookmarkToken();

        public bool doGoAround, inGoAround;

        bool queueLandReset;

        NavModeEnum prevThrustMode;

        bool? atAvailable;

        bool prevCmdA, prevCmdB, prevPlanmode;

        internal BookmarkToken insufficientFuelMsg = new BookmarkToken();
        internal BookmarkToken usingReserveMsg = new BookmarkToken();
        internal BookmarkToken unableCrz = new BookmarkToken();

        readonly List<BookmarkToken> vnavMessages = new List<BookmarkToken>();
        public DateTime prevPause;


        internal ISwitch efisSwitch;

        /// <summary>
        /// Null until an IAN approach is set up; ExitDisk, CheckEditor and SelectClient dereference
        /// it, so callers check IANApproachReady first.
        /// </summary>
        public ObdeTro.IANData ianData;

        /// <summary>
        /// The preflight entries the FMS holds: position (no position entry pending), performance data, an
        /// active route with a departure, takeoff flaps, and whether the aircraft is flying. Alignment and the
        /// N1 limit are not the FMS's and stay false; whether all is complete is the hidden check of the struct.
        /// </summary>
        internal ObdeTro.PreflightComplete SearchPlugin()
        {
            return new ObdeTro.PreflightComplete
            {
                posInit = !showPosInit,
                perfInit = perfInitActive,
                route = routes[0].active,
                departure = routes[0].EditStream != null,
                flaps = initialFlaps != null,
                inFlight = !PathTree.EditClient.onGround
            };
        }

        /// <summary>An integrated approach (IAN) is set up: the landing runway gave its final approach data.</summary>
        public bool IANApproachReady
        {
            get { return ianData != null; }
        }
        public bool IANGlideslopeOn;


        public AddinTable[] alternates = new AddinTable[2];
        public AddinTable[] nearestAirports = new AddinTable[2];

        public float? runwayExtDist, runwayExtFPA;

        public CyvoTor.Airport.Runway lastLandingRunway;
        public CyvoTor.Airport lastLandingAirport;

        public ConditionService LNAVDistanceSolver;

        public IconAttribute Vnav;

        int prevFlaps;

        internal bool flapRetraction, flapExtention;

        /// <summary>
        /// Checks run in order, and the first match returns. The N1 switch override comes first.
        /// Next comes a NaN in both N1 values; one NaN alone does not count. Then the autothrottle
        /// fail flag of navigation.fms is checked. Only after these is the active thrust limit
        /// mapped to its label.
        /// </summary>
        public string RemoveAssistant()
        {
            if (PathTree.EditClient.misc.n1Switch.FormatContext)
                return "N1 ERROR";


            if (Double.IsNaN(n1[0]) && Double.IsNaN(n1[1]))
                return "FMC N1 LIMIT ERROR";


            if (PathTree.EditClient.navigation.fms.atFailFlag)
                return "N1 LIMIT ERROR";

            switch (activeThrustLimit)
            {
                case ObdeTro.ThrustLimitEnum.TO:
                case ObdeTro.ThrustLimitEnum.D_TO_1:
                case ObdeTro.ThrustLimitEnum.D_TO_2:
                    {
                        // Either an assumed temperature or a derated takeoff limit selects the
                        // assumed-temperature label; only plain TO with no temperature shows TOGA
                        // THRUST.
                        if (!Double.IsNaN(toDerateTemp) || toDerate != ThrustLimitEnum.TO)
                        {
                            if(!Double.IsNaN(toDerateTemp))
                                return string.Format("ASSUM. TEMP D-TO {0:F0}", toDerateTemp);
                            else
                                return "ASSUM. TEMP D-TO";

                        }
                        else
                            return "TOGA THRUST";
                    }

                // Plain CLB and CLB_CTBK share the same label.
                case ObdeTro.ThrustLimitEnum.CLB:
                case ObdeTro.ThrustLimitEnum.CLB_CTBK:
                    return "CLIMB CUTBACK";

                case ObdeTro.ThrustLimitEnum.CLB_1:
                case ObdeTro.ThrustLimitEnum.CLB_2:
                    return "CLB DERATE THRUST";

                case ObdeTro.ThrustLimitEnum.CRZ:
                    return "CRZ THRUST";

                case ObdeTro.ThrustLimitEnum.TOGA:
                    return "TOGA THRUST";

                case ObdeTro.ThrustLimitEnum.IDLE:
                    return "IDLE THRUST";

                // FULL_THRUST and any limit not listed above fall through to this label.
                default:
                    return "FULL THRUST";
            }
        }
    }
}
