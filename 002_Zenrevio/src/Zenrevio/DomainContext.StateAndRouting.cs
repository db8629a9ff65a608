/*
 * Flight-management state for DomainContext: resetting it, two periodic update passes, and
 * building the lateral route data sent to ActivatorList.QuoteImage. CloseClient restores the
 * stored fields and rebuilds both routes; processState and processSlow can both call it under
 * cockpit-setup options. processState decides autothrottle availability and records pause time,
 * and processSlow uses that time for automatic go-around detection. processSlow tracks flaps,
 * go-around and the flight-phase switch, then runs the VNAV, MCP and IAN steps. The routing region
 * reads only routes[0]: ListPartition advances its active legs, and GeneratePartition and
 * BatchBuildClient turn the next two legs into LNAVLeg records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeldaLor;
using ObdeTro;
using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed partial class DomainContext : Element
    {
        /// <summary>
        /// Puts the listed state back to its starting values. processState calls it when the AC
        /// standby bus is off and resetFMSWithNoPower is 1, and processSlow calls it once after
        /// landing when FMSReset is 1.
        /// </summary>
        public void CloseClient()
        {
            Vnav = new IconAttribute();
            engOut = -1;
            initialFlaps = null;
            flightNumber = null;
            // All-zero V speeds are what AllocateImage treats as nothing to delete.
            vSpeeds = new int[] { 0, 0, 0 };
            perfInit = DatabaseSite.DisableDisk(2);
            // perfInit is replaced by a new array before this runs, so BatchBuildMethod acts on
            // the fresh element 1.
            perfInit[1].BatchBuildMethod();
            perfInitActive = perfInitHasMod = false;
            // Replaces both route objects, so any flight plan held in routes is dropped.
            OpenDirectory();
            // NaN marks no value. For oat this matters: processState leaves autothrottle
            // unavailable while oat is NaN, unless ATArmLogic is 0.
            toDerateTemp = double.NaN;
            routePlanCenter[0] = routePlanCenter[1] = 1;
            vrefSpeed = vrefFlap = null;
            vrefWind = 5;

            climbMode = crzMode = desMode = climbModeEnum.econ;
            modClimbMode = modCrzMode = modDesMode = null;


            defaultSpeedRestrictionClimb = new int[] { 250, 10000 };
            defaultSpeedRestrictionDes = new int[] { 240, 10000 };
            // Clearing these flags marks the default restrictions above as unmodified.
            defaultSpeedRestrictionDesMod = defaultSpeedRestrictionClimbMod = false;

            FunctionService.QuoteImage.ClearStore();

            cgTrim = null;
            transLevel = null;

            desForecastTaiAlts = null;
            vbaWaypoint = null;
            // Six empty slots; EditMenuItem returns null until one is filled.
            CDUFixes = new SolutionSet[6];
            FunctionService.QuoteImage.RemoveStream();
            thrustReduction = null;

            accelHeight = eoAccelHeight = null;
            
            runwayCondition = PathTree.disposedState.Occurred;
            runwayHeading = null;
            runwaySlope = (float?)null;
            runwayWind = null;
            cutBack = false;


            restoreHeight = null;
            qrhOn = true;
            crzAltReached = false;

            runwayExtFPA = runwayExtDist = null;
            inhibitUnableCrz = false;
            edCancel = false;

            gpsUpdate = locUpdate = vorUpdate = dmeUpdate = true;

            landAltIsOrigin = true;

            landWeight = null;

            // Each message gets GenerateStream before the list is emptied; after Clear they could
            // no longer be reached.
            foreach (BookmarkToken m in vnavMessages) m.GenerateStream();
            vnavMessages.Clear();

            alternates = ReferenceStream.DisableDisk(5);
            nearestAirports = ReferenceStream.DisableDisk(5);


            posShiftBearing = posShiftDistance = 0;
            armedPositionShift = null;
            ianData = null;
            IANGlideslopeOn = true;

            inGoAround = false;
            goAroundOverride = engineoutTakeoffOverride = null;

            DataBase.instance.resetPrivateWaypoints();
            oat = Double.NaN;


            // GenerateStream is called only when the object exists and its dataAvailable flag is
            // set.
            if (navDataOutOfDate != null && navDataOutOfDate.dataAvailable) navDataOutOfDate.GenerateStream();
        }



        /// <summary>
        /// Each call creates new route objects numbered 1 and 2. Only routes[0] is read in this
        /// file.
        /// </summary>
        public void OpenDirectory()
        {
            routes = new OptionsCollection[2];
            routes[0] = new OptionsCollection(this, 1);
            routes[1] = new OptionsCollection(this, 2);
        }


        /// <summary>
        /// Deletes the V speeds, but only on the ground and only when at least one is non-zero.
        /// Repeated calls therefore raise takeoffSpeedsDeleted only once.
        /// </summary>
        internal void AllocateImage()
        {
            if (!PathTree.EditClient.onGround || (vSpeeds[0] == 0 && vSpeeds[1] == 0 && vSpeeds[2] == 0)) return;
            vSpeeds = new int[] { 0, 0, 0 };
            FunctionService.QuoteImage.SelectControl(PathTree.populatedState.Unknown);

            takeoffSpeedsDeleted.BatchBuildMethod();
            // cutbackDisarmed is raised only if cutback was armed, and the flag is cleared first.
            if (cutBack) { cutBack = false; cutbackDisarmed.BatchBuildMethod(); }
        }


        public override void processState()
        {
            // reset electrics if AC power is lost
            if (!PathTree.EditClient.electrical.ACStandbyBus.isActive())
                if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.resetFMSWithNoPower) == 1) CloseClient();

            // && binds tighter than ||, so ATArmLogic == 0 skips both the perfInit and the oat
            // checks. The atFailed check and the requirement that at least one IRS reports
            // ATAvailable apply in every case.
            bool atAvail = (perfInit[0].SortDeployment && !double.IsNaN(oat) || OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ATArmLogic) == 0) && !navigation.atFailed
                && (navigation.adirs.irs.Any((CommandHelper.ConfigFactory it) => it.ATAvailable));

            // atAvailable is nullable, so while it is still null the first comparison differs and
            // the initial value is sent.
            if (atAvail != atAvailable)
            {
                atAvailable = atAvail;
                ActivatorList.QuoteImage.ProcessProcess(atAvailable.Value);
            }

            autoTuner.InsertNode();
            routes[0].PrintDirectory();

            // prevPause keeps moving forward while FormatTextFile is true. processSlow allows an
            // automatic go-around only once more than 7 seconds have passed since the last update.
            if (PathTree.EditClient.FormatTextFile) prevPause = DateTime.Now;
        }

        public bool engineFailure
        {
            get
            {
                // True when any value returned by CloneAssistant is above 20.
                return PathTree.EditClient.CloneAssistant().Any((double it) => it > 20);
            }
        }

        public void CheckDisk()
        {
            // Only sets the request flag. processSlow runs ExitClient on a later pass while
            // GAArmed is still true.
            if (GAArmed) doGoAround = true;
        }

        /// <summary>
        ///  called when go around is engaged
        /// </summary>
        public void ExitClient(bool checkCrzAlt)
        {
            // Both phase fields become DESCENT. inGoAround keeps processSlow's phase switch from
            // copying vnavState until the target altitude is nearly reached.
            doGoAround = false;
            inGoAround = true;

            flightPhase = vnavState = FlightPhaseEnum.FLIGHT_PHASE_DESCENT;

            // Current value from ToggleAddin. Leg constraints at or below it are cleared further
            // down.
            double c1 = ToggleAddin();

            OptionsCollection.PluginEditor selectedFpln = routes[0].ToggleProject;
            // Without an active plan, the flags and phase set above stay changed but no target is
            // computed.
            if (selectedFpln == null) return;

            // The target starts at mcpAlt only when checkCrzAlt is set. It is then raised to at
            // least 1500 above the destination elevation, e.g. elevation 800 and mcpAlt 2000 give
            // 2300.
            int altTarget = checkCrzAlt ? mcpAlt : 0;

            CyvoTor.Airport arpt = CyvoTor.Airport.getByIcao(selectedFpln.propStoreLength);
            if (arpt != null)
            {
                if (arpt.alt + 1500 > altTarget) altTarget = (int)(arpt.alt + 1500);
            }

            // Legs whose bearingBase is Unknown are removed from the plan when the filtered list
            // is written back below.
            List<Leg> leg = selectedFpln.namesInitialized.Where((Leg x) => x.bearingBase != AlttypeEnum.Unknown).ToList();
            foreach (Leg l in leg)
            {
                if (l.altType != AlttypeEnum.Unknown)
                { 
                    if (l.alt.HasValue) {
                        // Constraints at or below the current value are cleared; higher ones can
                        // raise the target to the highest constraint ahead.
                        if (l.alt.Value <= c1)
                        {
                            l.altType = AlttypeEnum.Unknown;
                        }
                        else
                        {
                            if (l.alt.Value > altTarget) altTarget = l.alt.Value;
                        }
                    }
                }

                // Every kept leg gets the Stall segment key and loses its missed-approach flag,
                // and landing legs switch to "TF".
                l.segmentKey = PathTree.modeState.Stall;
                if (l.isLanding) l.trackCode = "TF";
                l._missedApproach = false;
            }

            selectedFpln.namesInitialized = leg;
            selectedFpln.parentVersion = selectedFpln.propStoreLength;

            // Math.Round rounds to nearest hundred using banker's rounding at exact halves, e.g.
            // 2349 becomes 2300 and 2351 becomes 2400.
            altTarget = (int)(100.0 * Math.Round(altTarget / 100.0)); // round to 100s

            // processSlow ends inGoAround once ToggleAddin exceeds this value minus 100.
            perfInit[0].dataAvailable = altTarget;
            // processSlow clears this override within 100 of mcpAlt or on the ground.
            goAroundOverride = ThrustLimitEnum.TOGA;
            crzAltReached = false; 
            PublishFunction(false);
        }
        /// <summary>
        /// Slower periodic pass. The order matters: ground/air bookkeeping comes first, then
        /// go-around detection, then the phase switch, then position, VNAV, MCP and IAN outputs
        /// that read the updated state.
        /// </summary>
        public override void processSlow(double elapsed)
        {
            PathTree prof = PathTree.EditClient;
            FunctionService booting = FunctionService.QuoteImage;

            booting.JoinContext(navigation.adirs.irs);

            bool onGround = prof.onGround;

            int flapRequest = prof.IncreaseDirectory();

            autoTuner.ToggleProject();

            InsertDisk();
            OutlineStack.OrderMenuItem();
            BookmarkToken.FindSelection();

            booting.NavigateContext(prof.electrical.ACStandbyBus.isActive(), prof.electrical.transferBus[1].isActive());

            // On the ground the reference runway is refreshed and takeoff phase is forced, which
            // ends any go-around.
            if (onGround)
            {
                OrderReference();
                vrefFlap = vrefSpeed = null;
                flightPhase = FlightPhaseEnum.FLIGHT_PHASE_TAKEOFF;
                ianData = null;
                inGoAround = false;
            }
            else
            {
                // Arms the one-time post-landing reset, handled in the block below.
                queueLandReset = true;
                armVspeedGates = false;
            }

            // Set at most once: an engine failure while moving (ground speed over 60 or radio
            // altitude over 10), below the thrust-reduction height, with nav or VNAV active. The
            // override takes toDerate.
            if (!engineoutTakeoffOverride.HasValue && engineFailure && (prof.groundSpeedKTS > 60 || prof.getRadioAlt > 10) &&
                prof.getRadioAlt < actThrustReduction && (flightModes[2] == NavModeEnum.nav || vnavEngaged)
                ) engineoutTakeoffOverride = toDerate;

            if (engineoutTakeoffOverride.HasValue && flightModes[2] != NavModeEnum.nav && !vnavEngaged) engineoutTakeoffOverride = null;

            // Grouping is (override set && within 100 of mcpAlt) || on ground. On the ground it is
            // cleared even if never set.
            if (goAroundOverride.HasValue && Math.Abs(mcpAlt - ToggleAddin()) <= 100 || prof.onGround) goAroundOverride = null;

            if (!onGround && (flapRequest == 0 || flapExtention)) flapDisplayInTakeofFMode = false;
            else if (onGround) flapDisplayInTakeofFMode = true;

            // queueLandReset is cleared here and only set again when airborne, so the reset runs
            // once per landing.
            if (PathTree.EditClient.GenerateTextFile() <= 20)
            {
                if (prof.onGround && queueLandReset && !prof.CloseSelection)
                {
                    queueLandReset = false;
                    armVspeedGates = true;

                    if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.FMSReset) == 1) CloseClient();
                }
            }

            // detect retraction or extension of flaps
            if (onGround)
            {
                // flapExtention stays true for the rest of the flight once set; only the ground
                // branch clears it.
                flapExtention = flapRetraction = false;
            }
            else if (flapRequest < prevFlaps) flapRetraction = true;
            else if (flapRequest > prevFlaps)
            {
                flapExtention = true;
                landAltIsOrigin = false;
            }
            prevFlaps = flapRequest;

            if (GAArmed)
            {

                // check automatic go around in two conditions
                bool checkCrzAlt = doGoAround;
                // Automatic go-around: more than 7 seconds since prevPause and vertical speed of
                // at least 600. This also sets checkCrzAlt, so ExitClient considers mcpAlt.
                if (DateTime.Now.Subtract(prevPause).TotalSeconds > 7 && prof.verticalSpeed >= 600) doGoAround = checkCrzAlt = true;

                if (routes[0].ToggleProject != null)
                {
                    var routeCh = routes[0].ToggleProject.namesInitialized;
                    // A missed-approach second leg also triggers it, but leaves checkCrzAlt as it
                    // was.
                    if (routeCh != null && routeCh.Count > 1 && routeCh[1]._missedApproach == true) doGoAround = true;
                }
                if (doGoAround) ExitClient(checkCrzAlt);
            }

            // update AFDS flight phase
            switch (flightPhase)
            {
                case FlightPhaseEnum.FLIGHT_PHASE_TAKEOFF:

                    crzAltReached = false;

                    // Moves to ASCENT only while radio altitude is at or below the
                    // thrust-reduction height, once nav is in any mode slot or airspeed is above
                    // 80.
                    if ((flightModes.Contains(NavModeEnum.nav) || prof.airspeed > 80) && prof.getRadioAlt <= actThrustReduction)
                        flightPhase = FlightPhaseEnum.FLIGHT_PHASE_ASCENT;
                    break;

                case FlightPhaseEnum.FLIGHT_PHASE_ASCENT:

                    crzAltReached = false;

                    // Leaves ASCENT when airborne and either above the thrust-reduction height, or
                    // the thrust mode is none of none, fmaFlex or toga while VNAV is not engaged.
                    if (!onGround)
                        if (prof.getRadioAlt > actThrustReduction || !(flightModes[0] == NavModeEnum.none || flightModes[0] == NavModeEnum.fmaFlex || flightModes[0] == NavModeEnum.toga || vnavEngaged))
                        {
                            flightPhase = ObdeTro.FlightPhaseEnum.FLIGHT_PHASE_DESCENT;
                            ActivatorList.QuoteImage.FreeIcon();
                        }

                    break;

                case FlightPhaseEnum.FLIGHT_PHASE_DESCENT:
                case FlightPhaseEnum.FLIGHT_PHASE_APPROACH:
                case FlightPhaseEnum.FLIGHT_PHASE_GOAROUND:

                    // In these phases flightPhase follows vnavState, except when vnavState is
                    // TAKEOFF or a go-around is in progress.
                    if (vnavState != FlightPhaseEnum.FLIGHT_PHASE_TAKEOFF)
                        if (vnavState != flightPhase && !inGoAround) flightPhase = vnavState;

                    // E.g. target 3000: go-around ends once ToggleAddin exceeds 2900.
                    if (inGoAround && ToggleAddin() > perfInit[0].dataAvailable - 100) inGoAround = false;

                    if (flightPhase == ObdeTro.FlightPhaseEnum.FLIGHT_PHASE_APPROACH)
                    {
                        if (!prof.onGround) landAltIsOrigin = false;
                        crzAltReached = true;
                    }

                    if (flightPhase == FlightPhaseEnum.FLIGHT_PHASE_GOAROUND)
                    {
                        if (desMode == climbModeEnum.crz)
                        { 
                            if (!prof.onGround) landAltIsOrigin = false;
                            desMode = climbModeEnum.econ;
                        }
                    }

                    if (flightPhase == FlightPhaseEnum.FLIGHT_PHASE_GOAROUND) inhibitUnableCrz = true;

                    break;
            }

            // Bearing and distance are from the RemoveOutline origin to the aircraft position.
            double[] origin = RemoveOutline();
            double k1 = prof.latitude;
            double k2 = prof.longitude;

            double tb = util.trueBearing(origin[0], origin[1], k1, k2);
            double td = util.distance(k1, k2, origin[0], origin[1]);

            ActivatorList.QuoteImage.ConnectImage(tb, td);

            if (posShiftDistance != 0)
            {
                // Shrinks by 0.001 on each pass where AllocateToolbar returns true, and is clamped
                // at zero.
                if (AllocateToolbar()) posShiftDistance -= 0.001;
                if (posShiftDistance < 0) posShiftDistance = 0;
            }

            // Only when FMSautoOAT is 1; otherwise oat keeps its stored value, which may be NaN.
            if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.FMSautoOAT) == 1) oat = prof.InsertDisk;

            tat = prof.CheckEditor;

            ActivatorList.QuoteImage.EnableNetwork(n1, speedLimits, v2, prof.ConnectCommand());

            Weight? c1 = ToggleStub();
            // Falls back to 60000 kg when ToggleStub has no value.
            Weight fw = c1.HasValue ? c1.GetValueOrDefault() : Weight.fromKg(60000);
            ActivatorList.QuoteImage.ResolveToolbar((int)PackageDictionary.ExitStub(flapRequest, fw));

            // process vnav
            if (routes[0].ToggleProject != null) InsertDatabase(routes[0].ToggleProject, true);
            // The plan from ToggleProject is processed with true, the one from SortDeployment with
            // false.
            if (routes[0].SortDeployment != null) InsertDatabase(routes[0].SortDeployment, false);
            if (vnavDirty)
            {
                PublishFunction(false);
                RemoveLine();
            }

            routes[0].HideNetwork(routes[0].ToggleProject == null ? null : routes[0].ToggleProject.messageHandle);

            bool tocOk = AttachMenu(Vnav.toc, out etaTOC, out milesToTOC);
            bool todOk = AttachMenu(Vnav.tod, out etaTOD, out milesToTOD);
            bool edOK = AttachMenu(Vnav.ed, out etaED, out milesToED);

            // process MCP

            if (mcpBacklight != prof.electrical.backlightPower || lightTest != IOElement.lightTest || mcpPower != prof.electrical.mcpPower)
            {
                bool notif = (mcpPower != prof.electrical.mcpPower);
                mcpBacklight = prof.electrical.backlightPower;
                lightTest = IOElement.lightTest;
                mcpPower = prof.electrical.mcpPower;
                ActivatorList.QuoteImage.JoinQueue(mcpBacklight, lightTest, mcpPower);
                if (notif && onMCPPowerChange != null) onMCPPowerChange(mcpPower);
            }

            ObdeTro.NavModeEnum currentThrustMode = flightModes[0];
            if (currentThrustMode != prevThrustMode)
            {
                // Any thrust-mode change resets the thrust-limit override to CLB.
                thrustlimitOverride = ThrustLimitEnum.CLB;
                prevThrustMode = currentThrustMode;
                FunctionService.QuoteImage.SelectControl(PathTree.modeState.Course);
            }

            double? altDif = QuoteCommand();
            // Grouping is (go-around phase && within 100) || ld || none || vorLoc. This pass only
            // clears generatorAvailable and never sets it.
            if (altDif.HasValue && vnavState == FlightPhaseEnum.FLIGHT_PHASE_GOAROUND && Math.Abs(altDif.Value) < 100 || flightModes[2] == NavModeEnum.ld || flightModes[2] == NavModeEnum.none || flightModes[2] == NavModeEnum.vorLoc)
                Vnav.generatorAvailable = false;

            IANData iAN = null;
            // Searches the active plan for the landing leg. upwind keeps the last fpa seen on a
            // leg before it, or stays 3 if none has one. courseTrack is runway elevation plus 50
            // when the procedure's runway is found.
            if (DeviceProvider.keywordsCount.BuildStub)
            {
                Leg landing = OutlineManager.parentVersion;
                double upwind = 3;
                double courseTrack = 0;
                string rwyID = null;
                string aptName = null;

                if (routes[0].ToggleProject != null)
                {
                    // find current target leg
                    for (int i = 0; i < routes[0].ToggleProject.namesInitialized.Count; i++)
                    {
                        Leg l = routes[0].ToggleProject.namesInitialized[i];
                        if (l.isLanding)
                        {
                            landing = l;
                            rwyID = String.Format(NetworkConverter.AttachTemplate(1371), landing.runway);

                            MapRunway rwy = null;
                            // The runway comes from the procedure named by FormatXmlFile, not from
                            // the landing leg.
                            TermProc star = DataBase.instance.getTermProcById(routes[0].FormatXmlFile);
                            if (star != null) rwy = DataBase.instance.getRunway(star.rwyID);
                            if (rwy != null) courseTrack = rwy.elevation + 50; // 50 ft above the runway

                            if (star != null) aptName = star.name;
                            break;
                        }
                        else if (l.fpa.HasValue) upwind = l.fpa.Value;
                    }
                }

                if (landing != null)
                {
                    double dist = util.distance(landing._calc_Lat, landing._calc_Lon, origin[0], origin[1]);
                    double tc = util.trueBearing(origin[0], origin[1], landing._calc_Lat, landing._calc_Lon);
                    double tcrs = MagDec.instance.magneticToTrue(landing.magneticCourse, landing._calc_Lat, landing._calc_Lon);

                    // IAN data is built only when the final course is within 40 degrees of the
                    // bearing from the origin to the landing point and util.distance is under 20.
                    // The last argument is the inverse of IANGlideslopeOn.
                    if (Math.Abs(util.headingDelta(tcrs, tc)) < 40 && dist < 20)
                    {
                        iAN = new IANData(landing._calc_Lat, landing._calc_Lon, upwind, tcrs, courseTrack, rwyID, aptName, !IANGlideslopeOn);
                    }
                }
            }
            // Replaced on every pass, so it becomes null as soon as the conditions fail.
            ianData = iAN;
            ActivatorList.QuoteImage.PrintCondition(ianData);
        }

        /// <summary>
        /// A command channel is on only with its hydraulic system pressurized, CleanDockingPane
        /// false for that side and no failure flag. The display is updated only when either result
        /// changes.
        /// </summary>
        internal void InsertDisk()
        {
            bool cmdA = PathTree.EditClient.CleanDockingPane(true);
            bool cmdB = PathTree.EditClient.CleanDockingPane(false);

            bool cmdAOn = (PathTree.EditClient.hydraulics.pressurizedA && !cmdA && !PathTree.EditClient.navigation.cmd1Failed);
            bool cmdBOn = (PathTree.EditClient.hydraulics.pressurizedB && !cmdB && !PathTree.EditClient.navigation.cmd2Failed);

            if (cmdAOn != prevCmdA || cmdBOn != prevCmdB)
            {
                prevCmdA = cmdAOn;
                prevCmdB = cmdBOn;
                ActivatorList.QuoteImage.EditEditor(cmdAOn, cmdBOn);
            }
        }


#region routing
        /// <summary>
        /// sets reference airport
        /// </summary>
        private void OrderReference()
        {
            // Takes the nearest runway within 2 by util.distance whose course is within 10 degrees
            // of the current track. With no match, the previous reference is kept.
            double heading = PathTree.EditClient.trueTrack;
            double lat = PathTree.EditClient.latitude;
            double lon = PathTree.EditClient.longitude;

            double minDist = 0;
            CyvoTor.Airport.Runway closestRunway = null;
            CyvoTor.Airport reference = null;

            foreach (CyvoTor.Airport apt in CyvoTor.Airport.closest(lat, lon, 1))
            {
                foreach (var rwy in apt.getRunways())
                {
                    double dist = util.distance(lat, lon, rwy.lat, rwy.lon);
                    if (dist < 2)
                    {
                        if (Math.Abs(util.headingDelta(heading, rwy.course)) < 10)
                        {
                            if (closestRunway == null || minDist > dist)
                            {
                                closestRunway = rwy;
                                minDist = dist;
                                reference = apt;
                            }
                        }
                    }
                }
            }

            if (closestRunway != null)
            {
                lastLandingRunway = closestRunway;
                lastLandingAirport = reference;
            }
        }

        /// <summary>
        /// Advances routes[0]. Entry 1 gets the actual altitude, time and fuel. Entry 0 is then
        /// removed unless entry 1 is a hold that is not exiting, in which case the same two updates
        /// run in reverse order. endOfRoute is raised when one entry remains.
        /// </summary>
        public ObdeTro.LNAVLeg[] ListPartition()
        {

            routes[0].interceptData = null;

            if (routes[0].ProcessDirectory.Count > 1) { 

                Leg l = routes[0].ProcessDirectory[1];
                l.alt = (int)Math.Round(ToggleAddin());
                l.ETA = PathTree.EditClient.currentTime();
                l._fuel = PathTree.EditClient.fuelWeight();

                if (!l.isHolding || l.holding.exiting)
                {
                    routes[0].ProcessDirectory.RemoveAt(0);
                    PublishFunction(false);
                    InsertDatabase(routes[0].ToggleProject, true);
                    if (routes[0].ProcessDirectory.Count == 1) endOfRoute.BatchBuildMethod();
                }
                else
                {
                    InsertDatabase(routes[0].ToggleProject, true);
                    PublishFunction(false);
                }

                FunctionService.QuoteImage.SelectControl(PathTree.modeState.Shown);
            } 
            RemoveLine();
            return GeneratePartition();
        }

        /// <summary>
        /// Returns the first leg x whose position is closer to the point than leg x+1's distance.
        /// Earlier x+1 leg distances plus that final distance are added to keywordsMap. E.g. leg
        /// distances 10 and 15 with the point 12 then 5 away picks leg 1 and adds 15.
        /// </summary>
        public ConfigInfo SortView(double lat, double lon)
        {
            if (routes[0].ToggleProject == null) return null;

            ConfigInfo keyOfTheClosestNavaidPreset = new ConfigInfo(this);

            int x = 0;
            while (x < routes[0].ToggleProject.namesInitialized.Count - 1)
            {
                Leg l = routes[0].ToggleProject.namesInitialized[x];
                Leg l1 = routes[0].ToggleProject.namesInitialized[x+1];

                double dist = util.distance(lat, lon, l._calc_Lat, l._calc_Lon);

                if (dist < l1.distance)
                {
                    keyOfTheClosestNavaidPreset.propStoreLength = l;
                    keyOfTheClosestNavaidPreset.keywordsMap += dist;
                    keyOfTheClosestNavaidPreset.dataAvailable = dist;
                    break;
                }
                keyOfTheClosestNavaidPreset.keywordsMap += l1.distance;
                x++;
            }

            // Null also when the plan has fewer than two legs.
            if (keyOfTheClosestNavaidPreset.propStoreLength != null)
                return keyOfTheClosestNavaidPreset;
            return null;
        }


        public void RegisterLine()
        {
            bool toSide = routes[0].IncreaseQueue;

            ObdeTro.LNAVLeg[] legData = GeneratePartition();
            ActivatorList.QuoteImage.SelectSelection(legData, toSide);

        }

        /// <summary>
        /// Always two slots, for the legs after entry 0 and entry 1; either may be null.
        /// </summary>
        public ObdeTro.LNAVLeg[] GeneratePartition()
        {
            ObdeTro.LNAVLeg[] a = new ObdeTro.LNAVLeg[2];
            a[0] = BatchBuildClient(0);
            a[1] = BatchBuildClient(1);
            return a;
        }

        public BeldaLor.RouteItem SplitPage()
        {
            // Null when the route is inactive, has no next entry, the next entry is a
            // discontinuity, or perf init is not active.
            if (!routes[0].active || routes[0].ProcessDirectory.Count <= 1 || routes[0].ProcessDirectory[1].isDiscontinuity || !perfInitActive) return null;

            Leg l = routes[0].ProcessDirectory[1];
            RouteItem.ItemTypeEnum type = BeldaLor.RouteItem.ItemTypeEnum.Waypoint;

            double lat = l._calc_Lat;
            double lon = l._calc_Lon;
            string id = l.displayString;
            int? alt = l._actAlt;
            DateTime? eta = l.ETA;
            int rtaMargin = 0;
            
            return new BeldaLor.RouteItem(type, lat, lon, id, alt, eta, rtaMargin, l._missedApproach==true, false, false, null);
        }

        public CDUFixData[] EditMenuItem()
        {
            // Keeps slot order and skips empty slots. Null rather than an empty array when every
            // slot is empty.
            List<CDUFixData> retVal = null;
            foreach (var fix in CDUFixes)
            {
                if (fix != null)
                {
                    if (retVal == null) retVal = new List<CDUFixData>();
                    retVal.Add(fix.LoadMethod());
                }
            }
            return (retVal != null) ? retVal.ToArray() : null;
        }


        /// <summary>
        /// side 0 describes the leg from entry 0 to entry 1, side 1 from entry 1 to entry 2. It
        /// uses the same null conditions as SplitPage.
        /// </summary>
        public LNAVLeg BatchBuildClient(int side)
        {
            float? terminalTurnAnticipation = default(float?);
            int idx = side + 1;
            if (!routes[0].active || routes[0].ProcessDirectory.Count <= idx || routes[0].ProcessDirectory[idx].isDiscontinuity || !perfInitActive) return null;

            Leg fromLeg = routes[0].ProcessDirectory[idx - 1];
            Leg toLeg = routes[0].ProcessDirectory[idx];
            
            Leg lastLeg = (routes[0].ProcessDirectory.Count > idx+1) ? routes[0].ProcessDirectory[idx + 1] : null;

            double wpt_lat = toLeg.wptLat;
            double wpt_lon = toLeg.wptLon;
            // A stored waypoint of exactly 0,0 is treated as unset and the calculated position is
            // used instead.
            if (wpt_lat == 0 && wpt_lon == 0)
            {
                wpt_lat = toLeg._calc_Lat;
                wpt_lon = toLeg._calc_Lon;
            }

            double fix_lat = 0, fix_lon = 0;
            float nav_rad = 0, nav_dist = 0;

            // Fix data is chosen in order: AF/RF use the waypoint and leg distance, FA/FC the
            // center with computed distance, then a navaid's radial and distance, then FM the
            // center. Anything else leaves zeros.
            if (TestInhibitCrzModControl(toLeg.trackCode, "AF", "RF")) {
                fix_lat = toLeg.wptLat;
                fix_lon = toLeg.wptLon;
                nav_dist = toLeg.distance; 
            }
            else if (TestInhibitCrzModControl(toLeg.trackCode, "FA", "FC"))
            {
                fix_lat = toLeg.centerLat;
                fix_lon = toLeg.centerLon;
                nav_dist = (float)util.distance(fix_lat, fix_lon, toLeg._calc_Lat, toLeg._calc_Lon);
            }
            else if (toLeg.navaid != null)
            {
                fix_lat = toLeg.navaid.lat;
                fix_lon = toLeg.navaid.lon;
                nav_rad = toLeg.navbear;
                nav_dist = toLeg.navdist;
            }
            else if (TestInhibitCrzModControl(toLeg.trackCode, "FM"))
            {
                fix_lat = toLeg.centerLat;
                fix_lon = toLeg.centerLon;
            }

            // get anticipated course
            if (lastLeg != null)
            {
                // Anticipation is set only when the next leg exists and this one is not fly-over.
                // Hold entry uses the hold's own value; the listed code patterns use the next
                // leg's magnetic course.
                if (!toLeg.flyOver)
                {
                    string fromCmd = toLeg.trackCode;
                    string toCmd = lastLeg.trackCode;

                    if (lastLeg.isHolding) terminalTurnAnticipation = lastLeg.holding.initialAnticipation();
                    else if (TestInhibitCrzModControl(toCmd, "CF", "DF", "TF", "RF"))
                    {
                        if (fromCmd.EndsWith("CI") || toCmd.StartsWith("PI") || toCmd.StartsWith("FA") || toCmd.EndsWith("CR") ) {
                            terminalTurnAnticipation = lastLeg.magneticCourse;
                        }
                    }
                }
            }

            double origin_lat = 0, origin_lon = 0;
            if (fromLeg != null) { origin_lat = fromLeg._calc_Lat; origin_lon = fromLeg._calc_Lon; }

            // A leg with no altitude is sent as 0, and a leg with no hold gets
            // MethodHelper.parentVersion.
            return new LNAVLeg(toLeg.trackCode, origin_lat, origin_lon, wpt_lat, wpt_lon, toLeg.magneticCourse, nav_dist, nav_rad, toLeg.distance, (toLeg.alt.HasValue) ? toLeg.alt.Value : 0, toLeg.turnDirection, fix_lat, fix_lon, terminalTurnAnticipation, toLeg.flyOver, (toLeg.holding != null) ? toLeg.holding.getHoldingOp() : MethodHelper.parentVersion);
        }


        /// <summary>
        /// True when either AttachMenu(1) or AttachMenu(2) has both its first two flags set, or
        /// either has its third flag set.
        /// </summary>
        public bool ProcessDatabase()
        {
            bool[] predInfo = PathTree.EditClient.AttachMenu(1);
            bool[] succInfo = PathTree.EditClient.AttachMenu(2);

            if ((predInfo[0] && predInfo[1]) || (succInfo[0] && succInfo[1])) return true;
            if (predInfo[2] || succInfo[2]) return true;
            return false;
        }
#endregion
    }
}
