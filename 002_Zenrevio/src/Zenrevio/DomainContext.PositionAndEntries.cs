/*
 * Part of DomainContext that keeps two sets of performance entries and computes position, waypoint
 * distance, VNAV messages and speed targets from them. Entry setters write into perfInit[1] and
 * then call EditEmulator, which flags a modification and requests a CDU refresh. CopyRegistry
 * copies perfInit[1] into perfInit[0] and then recomputes VNAV, so most calculations that read
 * perfInit[0] see only applied values. Position flows from AllocateReference to RemoveOutline and
 * on to ToggleDevice, whose signed distance feeds PublishFunction and DeletePath. CleanAction,
 * UnregisterPackage and ToggleAddin choose an EFIS side and give the current indicated altitude
 * used by the speed schedules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoTor;
using ObdeTro;
using BeldaLor;
using ValvaFen;
using System.Timers;

namespace ZenreVio
{
    internal sealed partial class DomainContext : CyvoTor.Element
    {
        /// <summary>
        /// Returns true when either AttachMenu(1) or AttachMenu(2) meets a condition for an enabled
        /// update flag. With vorUpdate, slots 0 and 1 must both be true on the same side. With
        /// locUpdate, slot 2 on either side is enough.
        /// </summary>
        public bool DisconnectMenu()
        {
            bool[] rad = PathTree.EditClient.AttachMenu( 1 );
            bool[] radLeft = PathTree.EditClient.AttachMenu( 2 );

            if ( vorUpdate == true )
            {
                if ( ( rad[0] == true && rad[1] == true ) || ( radLeft[0] == true && radLeft[1] == true ) )
                {
                    return true;
                }
            }

            if ( locUpdate == true )
            {
                if ( rad[2] == true || radLeft[2] == true )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether the true aircraft position replaces the per-IRS positions in
        /// AllocateReference. The checks run in order: the dmeUpdate tuner result, then gpsUpdate
        /// with at least one GPS not failed, then the VOR/LOC tests in DisconnectMenu. The first
        /// check that succeeds returns true.
        /// </summary>
        public bool AllocateToolbar()
        {
            if ( dmeUpdate == true )
            {
                if ( autoTuner.CopyImage() == true )
                {
                    return true;
                }
            }

            if ( gpsUpdate == true )
            {
                if ( !PathTree.EditClient.navigation.gps[0].failed || !PathTree.EditClient.navigation.gps[1].failed )
                {
                    return true;
                }
            }

            // When neither vorUpdate nor locUpdate is set, DisconnectMenu could not return true,
            // so the method returns false here without calling it.
            if ( vorUpdate == false && locUpdate == false ) return false;

            bool[] r = PathTree.EditClient.AttachMenu( 1 );
            bool[] rl = PathTree.EditClient.AttachMenu( 2 );
            if ( this.DisconnectMenu() == true )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shared tail of the perfInit[1] setters. When the entries are active, any change sets
        /// perfInitHasMod and calls AllocateImage.
        /// </summary>
        void EditEmulator()
        {
            if ( perfInitActive )
            {
                perfInitHasMod = true;
                this.AllocateImage();
            }

            // perfInitHasMod has just been set whenever perfInitActive is true, so the refresh
            // runs whenever the entries are active, and otherwise only when
            // perfInit[1].SortDeployment is set.
            if ( ( perfInitActive == true && perfInitHasMod == true ) || perfInit[1].SortDeployment == true )
            {
                FunctionService.QuoteImage.CheckComponent( "CDUCD", () => AllocateSymbol() );
            }
        }

        internal void SaveSymbol( double first, double second )
        {
            PathTree.EditClient.navigation.adirs.SaveSymbol( first, second );
        }

        /// <summary>
        /// Stores the flap setting that FormatTextFile uses for its VREF part, then calls
        /// AllocateImage directly rather than going through EditEmulator.
        /// </summary>
        internal void ClearTemplate( int flaps )
        {
            this.initialFlaps = flaps;
            AllocateImage();
        }

        /// <summary>
        /// Blended position as latitude and longitude. Switch state 1 forces IRS 1 and state 2
        /// forces IRS 2. Otherwise an IRS with a position (status bit 2) is chosen: IRS 2 when IRS 1
        /// has none, IRS 1 when IRS 2 has none. When both have one, the midpoint of the two is used,
        /// then any position shift is applied.
        /// </summary>
        public double[] RemoveOutline()
        {
            // irs holds [lat1, lon1, lat2, lon2]. When AllocateAllocateToolbar succeeds, both
            // pairs are the true position, so every branch below gives that same point.
            double[] irs = AllocateReference();

            int irsSelection = PathTree.EditClient.navigation.fmcSwitch.getState();
            var irsArr = PathTree.EditClient.navigation.adirs.irs;
            var irs1HasPos = ( (int)irsArr[0].information & 2 ) != 0;
            var irs2HasPos = ( (int)irsArr[1].information & 2 ) != 0;
            double lat;
            double lon;

            // The switch state overrides everything else. The status bits decide only in other
            // switch states, and a position shift is still applied after either forced choice.
            if ( irsSelection == 1 )
            {
                lat = irs[0];
                lon = irs[1];
            }
            else if ( irsSelection == 2 )
            {
                lat = irs[2];
                lon = irs[3];
            }
            else if ( !irs1HasPos )
            {
                lat = irs[2];
                lon = irs[3];
            }
            else if ( !irs2HasPos )
            {
                lat = irs[0];
                lon = irs[1];
            }
            else if ( irs[0] == irs[2] && irs[1] == irs[3] )
            {
                lat = irs[0];
                lon = irs[1];
            }
            else
            {
                // Gives the midpoint by moving from IRS 1 toward IRS 2 along their true bearing
                // for half the separation. For example, a separation of 4.0 means moving 2.0 from
                // IRS 1.
                double distanceIRSBetween = util.distance( irs[0], irs[1], irs[2], irs[3] );
                double trueBearingIRSBetween = util.trueBearing( irs[0], irs[1], irs[2], irs[3] );
                util.translate( irs[0], irs[1], trueBearingIRSBetween, distanceIRSBetween / 2.0, out lat, out  lon );
            }

            if ( posShiftDistance != 0.0 )
            {
                util.translate( lat, lon, posShiftBearing, posShiftDistance, out lat, out  lon );
            }

            double[] r = new double[ 2 ];
            r[0] = lat;
            r[1] = lon;
            return r;
        }

        /// <summary>
        /// Repackages the blended position into the four-slot [lat, lon, lat, lon] layout that
        /// AllocateReference returns, with the blended point in both pairs.
        /// </summary>
        public double[] ToggleProcess()
        {
            double[] irs = RemoveOutline();
            double[] r = new double[ 4 ];

            r[0] = irs[0];
            r[1] = irs[1];
            r[2] = irs[0];
            r[3] = irs[1];

            return r;
        }

        public double[] DeleteSelection()
        {
            double[] irs = RemoveOutline();
            double[] r = new double[ 4 ];

            r[0] = irs[0];
            r[1] = irs[1];
            r[2] = irs[0];
            r[3] = irs[1];

            return r;
        }

        /// <summary>
        /// Without an acceptable update source, each IRS pair comes from JoinEditor, and a missing
        /// coordinate becomes 0.0. RemoveOutline chooses between the pairs by status bit, not by
        /// these values.
        /// </summary>
        public double[] AllocateReference()
        {
            PathTree pt = PathTree.EditClient;

            double latTrue = pt.latitude;
            double lonTrue = pt.longitude;

            if ( AllocateToolbar() == false )
            {
                double? lat1, lon1, lat2, lon2;

                PathTree.EditClient.navigation.adirs.JoinEditor( out lat1, out  lon1, 0 );
                PathTree.EditClient.navigation.adirs.JoinEditor( out lat2, out  lon2, 1 );

                return new double[]
                {
                    lat1.HasValue ? lat1.Value : 0.0,
                    lon1.HasValue ? lon1.Value : 0.0,
                    lat2.HasValue ? lat2.Value : 0.0,
                    lon2.HasValue ? lon2.Value : 0.0
                };
            }

            return new double[]
            {
                latTrue,
                lonTrue,
                latTrue,
                lonTrue
            };
        }

        /// <summary>
        /// Sets parentVersion to true on every non-null entry of CDUFixes. A null list is left
        /// untouched.
        /// </summary>
        internal void RemoveLine()
        {
            if ( CDUFixes != null )
            {
                foreach ( SolutionSet fix in CDUFixes )
                {
                    if ( fix != null )
                    {
                        fix.parentVersion = true;
                    }
                }
            }
        }

        /// <summary>
        /// Signed distance from the blended position to the first leg of the active plan. It is
        /// null when there is no plan or the plan has no legs. On the ground, and in the air when
        /// the waypoint lies within 90 degrees of the true track, the distance is negative. A
        /// waypoint behind the aircraft gives a positive value.
        /// </summary>
        internal double? ToggleDevice()
        {
            if ( routes[0].ToggleProject != null && routes[0].ToggleProject.namesInitialized.Count > 0 )
            {
                double[] irs = RemoveOutline();

                Leg l0 = routes[0].ToggleProject.namesInitialized[0];

                if ( l0._isVirtual == true && routes[0].ToggleProject.namesInitialized.Count > 1 )
                {
                    //! Virtual waypoint - compute distance from the abeam point of the following waypoint
                    Leg l1 = routes[0].ToggleProject.namesInitialized[1];

                    // The abeam point is searched along the reciprocal of the next leg's true
                    // course from that leg's position. The result is the rounded distance from
                    // that point to the virtual waypoint, and it has no sign.
                    double br = MagDec.instance.magneticToTrue( l1.magneticCourse, l1._calc_Lat, l1._calc_Lon );
                    double lat;
                    double lon;

                    BeldaLor.util.calcAbeam( l1._calc_Lat, l1._calc_Lon, br - 180, irs[0], irs[1], out lat, out lon );

                    return Math.Round( BeldaLor.util.distance( lat, lon, l0._calc_Lat, l0._calc_Lon ) );
                }
                else
                {
                    double toLat = l0._calc_Lat;
                    double toLon = l0._calc_Lon;

                    double dist = BeldaLor.util.distance( irs[0], irs[1], toLat, toLon );

                    if ( PathTree.EditClient.onGround == true )
                    {
                        return -dist;
                    }
                    else if ( Math.Abs( util.headingDelta( util.trueBearing( irs[0], irs[1], toLat, toLon ), PathTree.EditClient.trueTrack ) ) < 90.0 )
                    {
                        dist *= -1;
                    }
                    return dist;
                }
            }

            return null;
        }

        /// <summary>
        /// Reconciles vnavMessages with the current list from Vnav.EditStream, matching entries
        /// only by propStoreLength. Stale entries get GenerateStream and AddMenu and are then
        /// removed. Fresh entries are added and get BatchBuildMethod. Entries already present get
        /// AddMenu on the newly returned object. All of this runs under the vnavMessages lock.
        /// </summary>
        void SplitPane()
        {
            BookmarkToken[] fds = Vnav.EditStream();
            var newVNAVMsgs = new List<BookmarkToken>();

            lock ( vnavMessages )
            {
                foreach ( BookmarkToken vnavMsg in vnavMessages )
                {
                    bool found = false;
                    foreach ( BookmarkToken m1 in fds )
                    {
                        if ( vnavMsg.propStoreLength == m1.propStoreLength )
                        {
                            found = true;
                            break;
                        }
                    }
                    if ( !found )
                    {
                        newVNAVMsgs.Add( vnavMsg );
                    }
                }

                // Stale messages are collected in a first pass and removed here, so the collection
                // is never changed while it is being enumerated.
                foreach ( BookmarkToken bm in newVNAVMsgs )
                {
                    bm.GenerateStream();
                    bm.AddMenu();
                    bool result = vnavMessages.Remove( bm );
                }

                foreach ( BookmarkToken fd in fds )
                {
                    bool newMsg = true;
                    foreach ( BookmarkToken vnavMsg in vnavMessages )
                    {
                        if ( vnavMsg.propStoreLength == fd.propStoreLength )
                        {
                            newMsg = false;
                            break;
                        }
                    }
                    if ( newMsg )
                    {
                        vnavMessages.Add( fd );
                        fd.BatchBuildMethod();
                    }
                    else
                    {
                        fd.AddMenu();
                    }
                }
            }
        }

        /// <summary>
        /// A dirty call only sets vnavDirty and returns. A clean call clears the flag and then
        /// recomputes the predictions, the fuel messages and the VNAV message list in that order.
        /// </summary>
        internal void PublishFunction( bool dirty )
        {
            if ( dirty == true )
            {
                vnavDirty = true;
                return;
            }

            vnavDirty = false;
            PublishFunction( this.Vnav );
            insufficientFuelMsg.GenerateStream();
            usingReserveMsg.GenerateStream();
            SplitPane();
            return;
        }

        /// <summary>
        /// Feeds one prediction run into v. alt overrides the altitude taken from
        /// perfInit[0].dataAvailable, which lets EnableVector try candidate altitudes without
        /// changing the entries.
        /// </summary>
        internal void PublishFunction( IconAttribute v, int? alt = null )
        {
            int altDef = (int)ToggleAddin();
            double distToTod = 0;

            int AMSLClimb = alt ?? perfInit[0].dataAvailable;

            if ( routes[0].ToggleProject != null && routes[0].ToggleProject.namesInitialized.Count > 0 )
            {
                double? val = this.ToggleDevice();
                distToTod = val ?? 0;
                int? altDefOverride = routes[0].ToggleProject.namesInitialized[0].alt;
                // When the first waypoint is ahead or the aircraft is on the ground (distance 0 or
                // less), that waypoint's altitude constraint replaces the current indicated
                // altitude as the starting altitude. A missing distance counts as 0.
                if ( distToTod <= 0 && altDefOverride.HasValue )
                {
                    altDef = altDefOverride.Value;
                }
            }

            int? desRestr = defaultSpeedRestrictionDes != null ? (int?)defaultSpeedRestrictionDes[0] : null;
            int? desAlt = defaultSpeedRestrictionDes != null ? (int?)defaultSpeedRestrictionDes[1] : null;

            int? climbRestr = null;

            int[] climbs = calcMinMaxClimb( false );
            int? restr = null;

            // When the descent restriction altitude (slot 1) is below the planned altitude, restr
            // uses the first climb limit, or stays null if calcMinMaxClimb returns null. Otherwise
            // restr is the restriction speed itself, which is also null when no restriction
            // exists.
            if ( desAlt != null && desAlt < AMSLClimb )
            {
                if ( climbs != null )
                {
                    restr = climbs[0];
                }
            }
            else
            {
                restr = desRestr;
            }

            if ( desRestr != null && climbs != null )
            {
                climbRestr = climbs[0] - desRestr;
            }

            int? fixedRestr = vrefSpeed;

            // The wind correction is added only when a reference speed exists. For example,
            // vrefSpeed 135 and vrefWind 5 give 140.
            if ( fixedRestr != null )
            {
                fixedRestr = fixedRestr + vrefWind;
            }

            v.GenerateStream( perfInit[0],
                                routes[0].ToggleProject, 
                                distToTod, 
                                altDef, 
                                desRestr, 
                                desAlt, 
                                climbRestr, AMSLClimb, 
                                fixedRestr,
                                restr,
                                crzAltReached );
        }

        /// <summary>
        /// Searches downward in steps of 100 from pred[0], and no lower than the highest
        /// POSITIVE_ALT or AT_ALT constraint in the plan. It returns the first value whose
        /// prediction run leaves a toc-to-tod gap over 50. For example, with pred[0] 37000 and a
        /// highest constraint of 11000, it tries 37000, 36900 and so on, and returns null if none
        /// qualifies or if EnablePath gives null.
        /// </summary>
        public int? EnableVector()
        {
            OptionsCollection.PluginEditor flightPlan = routes[0].ToggleProject;
            if ( flightPlan == null )
                return null;

            int clbAlt = 0;
            int[] pred = PackageDictionary.EnablePath( ToggleStub().Value );

            if ( pred == null )
            {
                return null;
            }

            int clbSpd = pred[0];

            // Find maximum altitude in the remaining flight plan
            foreach ( Leg l in flightPlan.namesInitialized )
            {
                if ( l.alt == null ) continue;

                if ( l.alt > clbAlt && ( l.altType == AlttypeEnum.POSITIVE_ALT || l.altType == AlttypeEnum.AT_ALT ) )
                {
                    clbAlt = l.alt.Value;
                }
            };

            IconAttribute V = new IconAttribute();

            for ( int i = clbSpd; i >= clbAlt; i -= 100 )
            {
                this.PublishFunction( V, i );
                if ( V.toc != null && V.tod != null &&
                    ( V.tod - V.toc ) > 50 )
                {
                    return i;
                }
            }

            return null;
        }

        /// <summary>
        /// Activates the pending entries. The altitude comparison must run before the copy, because
        /// the two values are equal afterward. DeletePath is re-evaluated only when that altitude
        /// changed.
        /// </summary>
        internal void CopyRegistry()
        {
            bool dirty = perfInit[0].dataAvailable != perfInit[1].dataAvailable;
            perfInit[0] = perfInit[1];
            perfInitActive = true;
            perfInitHasMod = false;

            RegisterLine();
            PublishFunction( false );
            if ( dirty ) DeletePath();
            this.RemoveLine();
        }

        internal void InsertToolbar( float value )
        {
            perfInit[1].keywordsMap = value;
            EditEmulator();
        }

        internal void ExitForm( double trim )
        {
            this.cgTrim = trim;
        }

        /// <summary>
        /// Returns null with no trim entry. The format keeps at most one decimal, so 25.34 gives
        /// "TRIM 25.3 %MAC" and 25.0 gives "TRIM 25 %MAC". The VREF part is added only when both an
        /// applied weight entry and a flap setting exist.
        /// </summary>
        internal string FormatTextFile()
        {
            if (this.cgTrim == null)
            {
                return null;
            }

            string s = string.Format( "TRIM {0:0.#} %MAC", (double)this.cgTrim );

            if ( perfInit[0].activePath == null || this.initialFlaps == null )
            {
                return s;
            }

            s = s + string.Format("/VREF {0}", PackageDictionary.ChangeStore((int)initialFlaps, (double)cgTrim, OutlineService.DisableDisk(perfInit[0].activePath.Value, PathTree.EditClient.fuelWeight())));
            return s;
        }

        /// <summary>
        /// Returns false for text that double.Parse rejects, including null. A value of 0 clears
        /// the entry. Any other value is multiplied by 1000 before conversion, so "18.5" passes
        /// 18500, and it is accepted only if the result is within 0 to 21000 kg.
        /// </summary>
        internal bool UpdateToolbar( string text )
        {
            double threshold;

            try
            {
                threshold = double.Parse( text );
            }
            catch
            {
                return false;
            }

            if ( threshold == 0 )
            {
                perfInit[1].managerLength = null;
            }
            else
            {
                Weight zfw = OptionsOptions.DetachPciture.GenerateStream( threshold * 1000.0 );
                if ( zfw.kg < 0 || zfw.kg > 21000 )
                {
                    return false;
                }

                perfInit[1].managerLength = zfw;
            }

            return true;
        }

        /// <summary>
        /// When the weight excludes fuel, it is first combined with the current fuel weight through
        /// MenuHelper.DisableDisk. The result must be within 40000 to 85000 kg. Otherwise nothing
        /// is stored and EditEmulator is not called.
        /// </summary>
        internal bool CloseSelection( double weight, bool includesFuel )
        {
            Weight TOW = OptionsOptions.DetachPciture.GenerateStream( weight );

            if ( !includesFuel )
            {
                TOW = MenuHelper.DisableDisk( TOW, PathTree.EditClient.fuelWeight() );
            }

            if ( TOW.kg < 40000 || TOW.kg > 85000 )
            {
                return false;
            }

            perfInit[1].activePath = TOW;
            EditEmulator();
            return true;
        }

        internal int SortSymbol()
        {
            return perfInit[1].parentVersion;
        }

        internal void AllocateConnection( int value )
        {
            perfInit[1].parentVersion = value;
            EditEmulator();
        }

        /// <summary>
        /// Clears edCancel, enables Vnav.generatorAvailable and sets inhibitUnableCrz. It calls
        /// neither EditEmulator nor a recompute.
        /// </summary>
        internal void ProcessToolbar()
        {
            edCancel = false;
            Vnav.generatorAvailable = true;
            inhibitUnableCrz = true;
        }

        internal void DeploySymbol( double weight )
        {
            // The ref local writes straight into the array element, so the new weight reaches
            // perfInit[1] itself rather than a local copy.
            ref MenuItemTree ctx = ref perfInit[1];
            ctx.propStoreLength = OptionsOptions.DetachPciture.GenerateStream( weight );
            EditEmulator();
        }

        /// <summary>
        /// Acts only after crzAltReached and only when ToggleDevice gives a distance. The
        /// HideNetwork test wins and switches the climb mode to crz. Otherwise, a CloseView check
        /// against the current indicated altitude switches the descent mode to crz.
        /// </summary>
        internal void DeletePath()
        {
            if ( crzAltReached == false )
            {
                return;
            }

            if ( routes[0].ToggleProject != null )
            {
                double? trueDist = ToggleDevice();

                if ( trueDist != null && Vnav.HideNetwork( (double)trueDist ) == true )
                {
                    climbMode = climbModeEnum.crz;
                    return;
                }


                if (trueDist != null && Vnav.CloseView( (double)trueDist, ToggleAddin() ) == true)
                {
                    desMode = climbModeEnum.crz;
                }
            }
        }

        /// <summary>
        /// Always writes the pending altitude and disables Vnav.generatorAvailable. With apply, the
        /// altitude is also written to the active entries and recomputed at once, without the
        /// modification path in EditEmulator.
        /// </summary>
        internal void TestTreeNode( int alt, bool apply )
        {
            perfInit[1].dataAvailable = alt;
            Vnav.generatorAvailable = false;

            resetMCPAlt2.GenerateStream();

            if ( apply == true )
            {
                perfInit[0].dataAvailable = alt;
                FunctionService.QuoteImage.SelectControl( "CDU" );
                RegisterLine();
                PublishFunction( false );
                DeletePath();
            }
            else
            {
                EditEmulator();
            }

            // Check for capture of MCP altitude in VNAV PTH during climb
            if ( flightPhase == FlightPhaseEnum.PHASE_CLIMB &&
                flightModes[2] == NavModeEnum.vnav_pth )
            {
                // Example: with mcpAlt 15000, an entry of 15100 differs by exactly 100 and does
                // not trigger BatchBuildMethod, while 15200 does.
                if ( Math.Abs( mcpAlt - alt ) > 100 )
                {
                    resetMCPAlt2.BatchBuildMethod();
                }
            }
        }

        /// <summary>
        /// Int32.MinValue marks an empty entry. It skips the SplitAddin check against the pending
        /// altitude and is stored as it is.
        /// </summary>
        internal bool TestPartition( int value )
        {
            if ( value != Int32.MinValue )
            {
                if ( PackageDictionary.SplitAddin( value, perfInit[1].dataAvailable ) == false )
                {
                    return false;
                }
            }

            perfInit[1].CheckActivator = value;

            EditEmulator();
            return true;
        }

        /// <summary>
        /// Pre-fills the pending transition altitude from the airport, but only while the entries
        /// are inactive and no value has been entered yet. An unknown airport changes nothing.
        /// </summary>
        internal void SearchFile( string icao )
        {
            if ( this.perfInitActive == false && !perfInit[1].namesInitialized.HasValue )
            {
                int? transAlt = Tiling.TilingGrid.GetTransitionAltitude( icao );

                if ( transAlt != null )
                {
                    perfInit[1].namesInitialized = (int)transAlt;
                    FunctionService.QuoteImage.SelectControl( "CDU" );
                }
            }
        }

        /// <summary>
        /// Unlike the altitude lookup, an airport without a known value still sets transLevel,
        /// using 18000, and the CDU refresh always runs.
        /// </summary>
        internal void ListBuilder( string icao )
        {
            int? transAlt = Tiling.TilingGrid.GetTransitionAltitude( icao );

            if ( transAlt != null )
            {
                transLevel = (int?)transAlt;
            }
            else
            {
                transLevel = 18000;
            }
            FunctionService.QuoteImage.SelectControl( "CDU" );
        }

        internal void SearchFile( int alt )
        {
            perfInit[1].namesInitialized = alt;
            FunctionService.QuoteImage.SelectControl( "CDU" );
            EditEmulator();
        }

        internal bool ListBuilder( int level )
        {
            this.transLevel = level;
            FunctionService.QuoteImage.SelectControl( "CDU" );
            return true;
        }

        internal void CheckDatabase( WindVector wind )
        {
            perfInit[1].namesAvailable = wind;
            EditEmulator();
        }

        /// <summary>
        /// Example, with the usual conversion: cruiseTemp -50 °C is -58 °F, and an entry of 9 gives
        /// -49 °F, which is -45 °C. That value is validated, and 5 is stored as the Celsius
        /// deviation.
        /// </summary>
        internal bool NavigateMethod( int temp )
        {
            // The entry is a deviation in Fahrenheit and the stored Celsius deviation is derived
            // from it. The validation checks cruiseTemp moved by that deviation, as stored below.
            int cruiseTemp = (int)perfInit[1].InsertNode;

            if ( temp != Int32.MinValue )
            {
                if ( PackageDictionary.SplitAddin( util.toCelcius( util.toFahrenheit( (double)cruiseTemp ) + temp ), perfInit[1].dataAvailable ) == false )
                {
                    return false;
                }
            }

            perfInit[1].generatorAvailable = temp;
            if ( temp == Int32.MinValue )
            {
                perfInit[1].parentNames = temp;
            }
            else
            {
                perfInit[1].parentNames = (int)Math.Round(
                    util.toCelcius( util.toFahrenheit( (double)cruiseTemp ) + temp ) - cruiseTemp );
            }

            EditEmulator();
            return true;
        }

        /// <summary>
        /// Mirror of NavigateMethod with a Celsius deviation as input. With cruiseTemp -50 and an
        /// entry of 5, -45 °C is validated and 9 is stored, from -49 °F minus -58 °F.
        /// Int32.MinValue is stored in both fields.
        /// </summary>
        internal bool ConnectPackage( int temp )
        {
            int cruiseTemp = (int)perfInit[1].InsertNode;

            if ( temp != Int32.MinValue )
            {
                if ( PackageDictionary.SplitAddin( cruiseTemp + temp, perfInit[1].dataAvailable ) == false )
                {
                    return false;
                }
            }

            perfInit[1].parentNames = temp;
            if ( temp == Int32.MinValue )
            {
                perfInit[1].generatorAvailable = temp;
            }
            else
            {
                perfInit[1].generatorAvailable = (int)Math.Round(
                    util.toFahrenheit( (double)cruiseTemp + temp ) - util.toFahrenheit( cruiseTemp ) );
            }

            EditEmulator();
            return true;
        }

        internal NavModeEnum[] DeployServer()
        {
            return flightModes;
        }

        internal bool[] SplitBuilder()
        {
            return flightModeBool;
        }

        /// <summary>
        /// Returns null when the entries are inactive or no weight was applied. Otherwise it
        /// combines the applied weight with the current fuel weight through
        /// OutlineService.DisableDisk.
        /// </summary>
        public Weight? ToggleStub()
        {
            if ( !this.perfInitActive )
            {
                return null;
            }

            Weight? towSt = perfInit[0].activePath;
            Weight fuelW = PathTree.EditClient.fuelWeight();

            if ( towSt == null )
            {
                return null;
            }

            return OutlineService.DisableDisk( (Weight)towSt, fuelW );
        }

        /// <summary>
        /// Looks up a landing elevation from the first available source in this order: origin
        /// runway id or destination procedure, then a runway id, then the airport's own altitude.
        /// elev and fromDestination are set even when it returns false. fromDestination is true
        /// unless the plan has a parentVersion and landAltIsOrigin is set.
        /// </summary>
        public bool DisableBuilder( out double elev, out bool fromDestination )
        {
            elev = 0;
            fromDestination = false;

            if ( !routes[0].active ) return false;

            OptionsCollection.PluginEditor flightPlan = routes[0].InsertNode;

            bool isOrigin = flightPlan.parentVersion != null && landAltIsOrigin;

            fromDestination = !isOrigin;

            string id = MenuItemDesigner.parentVersion;

            if ( isOrigin )
            {
                id = flightPlan.keywordsMap;
            }
            else if ( flightPlan.dataAvailable != null )
            {
                var term = DataBase.instance.getTermProcById( flightPlan.dataAvailable );

                // A destination procedure that is itself a runway returns its elevation at once.
                // Any other procedure only supplies the runway id used for the next lookup.
                if ( term?.isRunway ?? false )
                {
                    elev = (double)term.elevation;
                    return true;
                }

                if ( term != null ) id = term.rwyID;
            }

            if ( id != null )
            {
                var term = DataBase.instance.getTermProcById( id );
                if ( term != null )
                {
                    elev = (double)term.elevation;
                    return true;
                }
            }

            string orig = isOrigin ? flightPlan.parentVersion : flightPlan.propStoreLength;
            if ( orig == null ) return false;

            var origCD = CyvoTor.Airport.getByIcao( orig );
            if ( origCD != null )
            {
                elev = origCD.alt;
                return true;
            }

            return false;
        }

        public bool rightMaster
        {
            get { return flightModeBool[8]; }
        }

        /// <summary>
        /// Stores the EFIS array every time, but resets routePlanCenter and refreshes the FPLN page
        /// only when planMode has changed since the last call.
        /// </summary>
        internal void ReplaceSolution( EFIS[] efis )
        {
            this.Efis = efis;
            if ( prevPlanmode != planMode )
            {
                prevPlanmode = planMode;
                if ( planMode == false ) { routePlanCenter[0] = routePlanCenter[1] = 1; }

                FunctionService.QuoteImage.SelectControl( "FPLN" );
            }
        }

        /// <summary>
        /// Selects the first or second entry of CleanAction by flightModeBool[8], which can be the
        /// same unit on both sides.
        /// </summary>
        internal ObdeTro.EFIS UnregisterPackage()
        {
            EFIS[] Efis = this.CleanAction();

            if ( !rightMaster )
            {
                return Efis[0];
            }
            else
            {
                return Efis[1];
            }
        }

        internal double ToggleAddin()
        {
            EFIS Efis = this.UnregisterPackage();

            return Efis.indicatedAlt( PathTree.EditClient.altitude, PathTree.EditClient.FreeComponent, Efis.effectiveQNHMillibar() );
        }

        /// <summary>
        /// Switch state 1 puts EFIS 1 on both sides and state 2 puts EFIS 2 on both sides. Those
        /// cases build a new array. Any other state returns the field array itself.
        /// </summary>
        internal ObdeTro.EFIS[] CleanAction()
        {
            int fcuEfisSwitchState = efisSwitch.getState();

            if ( fcuEfisSwitchState == 1 )
            {
                EFIS[] Efis = new EFIS[ 2 ];
                Efis[0] = this.Efis[0];
                Efis[1] = this.Efis[0];

                return Efis;
            }
            else if ( fcuEfisSwitchState == 2 )
            {
                EFIS[] Efis = new EFIS[ 2 ];
                Efis[0] = this.Efis[1];
                Efis[1] = this.Efis[1];

                return Efis;
            }

            return this.Efis;
        }
        /// <summary>
        /// TestFunction runs while holding the plan object's monitor, so it cannot interleave with
        /// other code that locks the same plan. A null plan is ignored.
        /// </summary>
        internal void InsertDatabase(OptionsCollection.PluginEditor flightPlan, bool isAppicfromLDB )
        {
            if ( flightPlan == null ) return;
            lock ( flightPlan )
            {
                TestFunction( flightPlan, isAppicfromLDB );
            }
        }

        internal int[] CloneToolbox( int index, OptionsCollection.PluginEditor flightPlan )
        {
            // Descent, approach and final use the descent schedule (getSafeSpeedLimits), climb uses
            // the climb schedule (NavigateWindow), and every other phase uses BuildProcess.
            if ( flightPhase == FlightPhaseEnum.PHASE_DESCENT || flightPhase == FlightPhaseEnum.PHASE_APPROACH || flightPhase == FlightPhaseEnum.PHASE_FINAL )
            {
                return getSafeSpeedLimits( index, flightPlan );
            }
            else if ( flightPhase == FlightPhaseEnum.PHASE_CLIMB )
            {
                return NavigateWindow( index, flightPlan );
            }
            else
            {
                return BuildProcess( index, flightPlan );
            }
        }
        
        /// <summary>
        /// 20 when the MCDU_CLB setup option is nonzero, otherwise 15. The climb schedule adds it
        /// to V2.
        /// </summary>
        private int climbDelta { get => OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.MCDU_CLB) != 0 ? 20 : 15; }
        //! Speed scheduling
        //!  Input 0: active waypoint index
        //!  Input 1: flight plan
        internal int[] NavigateWindow(int index, OptionsCollection.PluginEditor flightPlan )
        {
            // early holds the managed limits from ResolveDescendMode(false). Every branch except
            // the restricted one returns this array, with slot 0 possibly overwritten and slot 1
            // kept.
            int[] early = this.ResolveDescendMode( false );        //! get managed limits
            int? ci = null;

            // V2 counts as known only when vSpeeds exists and slot 2 is nonzero. Without it, both
            // early branches fall through to the restriction logic.
            int? vlsv2 = vSpeeds != null && vSpeeds[2] != 0 ? (int?)vSpeeds[2] : null;
            //! below v2 fly at v2 + climbDelta
            if ( beforeCutback )
            {
                if ( vlsv2 != null )
                {
                    early[0] = (int)vlsv2 + climbDelta;
                    return early;
                }
            }
            //! climb to first waypoint/alt but fly at v2+climbDelta until lvl chg accel height reached
            else if ( index == 0 )
            {
                if ( vlsv2 != null && !aboveAccelHeight )
                {
                    int selectClb = (int)vlsv2 + climbDelta;
                    //! If engine failure keep current speed between v2 and v2 + climbDelta
                    if ( engineFailure )
                    {
                        // Example with V2 140 and a delta of 15: an airspeed of 162 gives 155, an
                        // airspeed of 138 gives 140, and 150 is kept.
                        selectClb = (int)Math.Round( PathTree.EditClient.airspeed );
                        if ( selectClb < vlsv2 )
                        {
                            selectClb = (int)vlsv2;
                        }
                        else if ( selectClb > vlsv2 + climbDelta )
                        {
                            selectClb = (int)vlsv2 + climbDelta;
                        }
                        early[0] = selectClb;
                        return early;
                    }
                    early[0] = selectClb;
                    return early;
                }
            }

            int? pg;
            // Index 0 is looked up as 1. When a leg with a speed constraint is found, its speed
            // competes with SortDevice below, and the lower of the two wins.
            if ( (pg = vnavDesSpeed( index == 0 ? 1 : index, flightPlan, true )) != null )
            {
                ci = flightPlan.namesInitialized[pg.Value].speed.Value;
            }

            int? vrefRestr = this.SortDevice();
            int? crz = ci;

            if ( vrefRestr != null )
            {
                if ( ci == null || ci > vrefRestr )
                {
                    crz = vrefRestr;
                }
            }

            if ( crz != null )
            {
                int[] convS = new int[ 2 ];
                convS[0] = crz.Value;
                convS[1] = early[1];

                return convS;
            }

            if ( defaultSpeedRestrictionClimb != null )
            {
                // The default climb restriction applies only while the target altitude (current
                // indicated altitude for index 0, otherwise the leg's _actAlt) is below slot 1,
                // and slot 0 is slower than the managed speed. For example, 250 below 10000
                // replaces a managed 300.
                int? targetAlt = index == 0 ? (int?)this.ToggleAddin() : flightPlan.namesInitialized[index]._actAlt;

                if ( targetAlt != null && targetAlt < defaultSpeedRestrictionClimb[1] && defaultSpeedRestrictionClimb[0] < early[0] )
                {
                    int[] convS = new int[ 2 ];
                    convS[0] = defaultSpeedRestrictionClimb[0];
                    convS[1] = early[1];

                    return convS;
                }
            }

            return early;
        }

        /// <summary>
        /// ssConst is the second schedule value divided by 1000, so 770 gives 0.77. UpdateSymbol is
        /// used only when that value is positive and LoadDrive for the first value exceeds it.
        /// Otherwise InsertEditor converts the first value.
        /// </summary>
        internal double IncreaseDirectory( int alt )
        {
            int[] sr = BuildProcess( 0, null, alt );
            float ssConst = sr[1] / 1000.0f;

            if ( ssConst > 0 )
            {
                if ( PackageDictionary.LoadDrive( alt, sr[0] ) > ssConst )
                {
                    return PackageDictionary.UpdateSymbol( alt, ssConst );
                }
            }

            return PackageDictionary.InsertEditor( sr[0], alt );
        }

        //! Speed scheduling
        //!  Input 0: active waypoint index
        //!  Input 1: flight plan
        internal int[] BuildProcess( int index, OptionsCollection.PluginEditor flightPlan )
        {
            // Uses the applied altitude from perfInit[0], not the pending entry.
            return BuildProcess( index, flightPlan, perfInit[0].dataAvailable );
        }

        /// <summary>
        /// Same restriction order as NavigateWindow, but based on optimumCruiseSpeeds, with the
        /// pair 270 and 770 when that returns null, and on the descent default restriction. Slot 1
        /// of the result always comes from arr.
        /// </summary>
        internal int[] BuildProcess( int index, OptionsCollection.PluginEditor flightPlan, int alt )
        {
            int[] arr = optimumCruiseSpeeds( alt );

            if ( arr == null )
            {
                arr = new int[ 2 ];
                arr[0] = 270;
                arr[1] = 770;
            }

            int? pg;

            int? get = null;

            if ( (pg = vnavDesSpeed( index == 0 ? 1 : index, flightPlan, true )) != null )
            {
                get = flightPlan.namesInitialized[pg.Value].speed.Value;
            }

            int? vrefRestr = this.SortDevice();

            int? pck = get;

            if ( vrefRestr != null )
            {
                if ( get == null || get > vrefRestr )
                {
                    pck = vrefRestr;
                }
            }

            if ( pck != null )
            {
                int[] convS = new int[ 2 ];
                convS[0] = (int)pck;
                convS[1] = arr[1];

                return convS;
            }

            if ( defaultSpeedRestrictionDes != null )
            {
                int? targetAlt = index == 0 ? (int?)this.ToggleAddin() : flightPlan.namesInitialized[index]._actAlt;

                if ( targetAlt != null && targetAlt < defaultSpeedRestrictionDes[1] && defaultSpeedRestrictionDes[0] < arr[0] )
                {
                    int[] convS = new int[ 2 ];
                    convS[0] = defaultSpeedRestrictionDes[0];
                    convS[1] = arr[1];

                    return convS;
                }
            }

            return arr;
        }
    }
}
