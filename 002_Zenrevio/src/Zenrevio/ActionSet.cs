/*
 * Models the aircraft's navigation system for a simulator. ActionSet holds the navigation sensors
 * and the failure objects, and it supplies track and position. It falls back to
 * PluginSettings.DisableDisk when its sources cannot give a value. StubToken reads the FMS and
 * aircraft state on each slow tick to choose an RNP mode and recompute the actual navigation
 * performance figures anp and anpVert. It checks these figures against a per-mode limit table
 * whose entries can be overridden. TextFileCollection is a hardware configuration entry whose
 * implementor and visibility depend on its enabled flag and a license feature.
 */
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using CyvoTor;
using BeldaLor;
using System.Windows.Forms;

namespace ZenreVio
{
    class ActionSet : Subsystem
    {
        public CommandHelper adirs;
        public XmlFileHelper[] gps { get; private set; }
        public VectorLayout radioAltimeter { get; private set; }
        public ISwitch fmcSwitch;
        public ISwitch navSwitch;
        public LineSite[] ilsReceivers { get; private set; }
        public ToolbarInfo[] vorReceivers { get; private set; }
        public DockingPaneCollection[] dmeReceivers { get; private set; }

        public SolutionInvoker[] adfReceivers { get; private set; }
        public DomainContext fms;

        public StubToken navPerformance;
        public AspectAttribute[] cdu { get; private set; }

        public Failure localiserFailure;
        public Failure glideslopeFailure;

        /// <summary>
        /// Last time the random position bias was re-rolled. It starts at DateTime.MinValue, so the
        /// first fallback in DetachWindow always rolls a new bias.
        /// </summary>
        DateTime biasShift;
        double navPositionBiasHeading;
        double navPositionBiasDistance;

        //######### FAILURES #########
        Failure cmd1Fail, cmd2Fail, fd1Fail, fd2Fail, atFail;
        /// <summary>
        /// Each failure flag reads false while its Failure object is unassigned, so callers need no
        /// null check.
        /// </summary>
        public bool cmd1Failed { get { if (cmd1Fail != null) return cmd1Fail.failed; else return false; } }
        public bool cmd2Failed { get { if (cmd2Fail != null) return cmd2Fail.failed; else return false; } }

        public bool fd1Failed { get { if (fd1Fail != null) return fd1Fail.failed; else return false; } }
        public bool fd2Failed { get { if (fd2Fail != null) return fd2Fail.failed; else return false; } }

        public bool atFailed { get { if (atFail != null) return atFail.failed; else return false; } }
        //############################

        void PublishMenuItem()
        {
            ActivatorList.QuoteImage.ExtractDrive(!fd1Fail.failed,!fd2Fail.failed);
        }

        /// <summary>
        /// Uses the simulator's true track unless both gps[0] and gps[1] have failed; in that case
        /// the value comes from PluginSettings.DisableDisk. Needs gps to hold at least two units.
        /// </summary>
        public double? ChangeStore()
        {
            double? getTrueTrack = null;
            if (gps[0].failed && gps[1].failed)
                PluginSettings.DisableDisk(ref getTrueTrack);
            else return PathTree.EditClient.trueTrack;
            return getTrueTrack;
        }

        public void PrintDirectory(out double? trueTrack, out double? setLatitude)
        {
            int? todLeadContext = null;
            // The unit index is supplied through DomainScope.DisableDisk and then handed to the
            // three-argument overload.
            DomainScope.DisableDisk(ref todLeadContext);
            PrintDirectory(out trueTrack, out setLatitude, todLeadContext);
        }

        public void PrintDirectory(out double? trueTrack, out double? setLatitude, int? autoLeg)
        {
            // Index 0 or 1 reads that GPS unit. Any other value, including null, sets both outputs
            // to the single value from PluginSettings.DisableDisk.
            switch(autoLeg)
            {
                case 0:
                         gps[0].PublishConfig(out trueTrack, out setLatitude);
                         break;

                case 1:
                         gps[1].PublishConfig(out trueTrack, out setLatitude);
                         break;

                default:
                        double? declareInit = null;
                        PluginSettings.DisableDisk(ref declareInit);
                        setLatitude = declareInit;
                        trueTrack = declareInit;
                        break;
            }
        }

        public void DetachWindow(out double? latitude, out double? longitude)
        {
            DomainContext setLocalizer = PathTree.EditClient.navigation.fms;
            // An FMS auto-tuned fix takes priority. The method returns at once only when both
            // latitude and longitude are non-null.
            setLocalizer.autoTuner.EditPane(out latitude, out longitude);
            if (latitude != null && longitude != null)
                return;
            // This local shadows the field, so the age of the bias is measured against
            // this.biasShift.
            DateTime biasShift = DateTime.Now;
            TimeSpan timeDiff = biasShift.Subtract(this.biasShift);
            Random random;
            // The bias is re-rolled at most once every 10 seconds. Distance lies in [0.3, 0.7) and
            // heading in [0, 360); for example, NextDouble 0.5 gives a distance of 0.5.
            if (timeDiff.TotalSeconds > 10)
            {
                random = new Random();
                this.biasShift = DateTime.Now;
                navPositionBiasDistance = (random.NextDouble() * 0.4) + 0.3;
                navPositionBiasHeading = random.NextDouble() * 360;
            }

            double srcLat, srcLon;
            // When ProcessDatabase() is true, the aircraft's true position is shifted by the held
            // bias heading and distance to produce a degraded fix. Otherwise both outputs take the
            // DisableDisk value.
            if (setLocalizer.ProcessDatabase())
            {
                srcLat = PathTree.EditClient.latitude;
                srcLon = PathTree.EditClient.longitude;
                util.translate(srcLat, srcLon, navPositionBiasHeading, navPositionBiasDistance,out srcLat, out srcLon);
                latitude = srcLat;
                longitude = srcLon;
            }
            else
            {
                double? malerBluff = null;
                PluginSettings.DisableDisk(ref malerBluff);
                longitude = malerBluff;
                latitude = malerBluff;
            }
        }
    }

    
    class StubToken : Element
    {
        private ActionSet navigation;
        public enum RNPEnum { Oceanic, Enroute, Terminal, Approach, ApproachIAN };
        DateTime eventTimer = DateTime.MinValue;
        RNPEnum _currentRNP = RNPEnum.Terminal;
        public RNPEnum currentRNP => _currentRNP;
        public string RNPString { get { return phaseNames[currentRNP]; } }

        Dictionary<RNPEnum, string> phaseNames = new Dictionary<RNPEnum, string>() {
            { RNPEnum.Oceanic, NetworkConverter.AttachTemplate(163733) },
            { RNPEnum.Enroute, NetworkConverter.AttachTemplate(163748) },
            { RNPEnum.Terminal, NetworkConverter.AttachTemplate(163763) },
            { RNPEnum.Approach, NetworkConverter.AttachTemplate(163780) },
            { RNPEnum.ApproachIAN, NetworkConverter.AttachTemplate(163780) } };
        /// <summary>
        /// Default limits per mode. The first constructor argument is the horizontal limit and the
        /// second is the vertical limit.
        /// </summary>
        Dictionary<RNPEnum, MemoryToken> RNPtable = new Dictionary<RNPEnum, MemoryToken>() {
            { RNPEnum.Oceanic,new MemoryToken(12.0,200) },
            { RNPEnum.Enroute,new MemoryToken(2.0,200) },
            { RNPEnum.Terminal,new MemoryToken(1.0,200) },
            { RNPEnum.Approach,new MemoryToken(0.5,200) },
            { RNPEnum.ApproachIAN,new MemoryToken(0.3,200) } };
        /// <summary>
        /// Static, so the nested MemoryToken can compare overrides against it. It is shared by
        /// every StubToken instance.
        /// </summary>
        static double anp;
        static double anpVert = 100;
        double bias;
        Random random;
        BookmarkToken unableNavPerfMsg;
        public StubToken(ActionSet navigation)
        {
            this.navigation = navigation;
            random = new Random();
            unableNavPerfMsg = new BookmarkToken(NetworkConverter.AttachTemplate(163797), true, QuoteDirectory);
        }

        /// <summary>
        /// True when anp exceeds the current mode's horizontal limit or anpVert exceeds its
        /// vertical limit. For example, in Terminal (1.0) an anp of 1.2 returns true.
        /// </summary>
        public bool ViewToolbox()
        {
            if ((anp > RNPtable[currentRNP].AddMenu()) || (anpVert > RNPtable[currentRNP].FindSelection()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the vertical limit together with anpVert.
        /// </summary>
        public void CopyActivator(out double latdev, out double lonDev)
        {
            latdev = RNPtable[currentRNP].FindSelection();
            lonDev = anpVert;
        }
        /// <summary>
        /// Returns the horizontal limit together with anp.
        /// </summary>
        public void ProcessPage(out double latdev, out double lonDev)
        {
            latdev = RNPtable[currentRNP].AddMenu();
            lonDev = anp;
        }
        class MemoryToken
        {
            /// <summary>
            /// A zero in offIndirect or offDirect means no override is in effect, and the on*
            /// default is used instead.
            /// </summary>
            double onIndirect, onDirect, offIndirect, offDirect;
            public MemoryToken(double onIndirect, double onDirect)
            {
                this.onIndirect = onIndirect;
                this.onDirect = onDirect;
            }
            /// <summary>
            /// True while a horizontal override is held.
            /// </summary>
            public bool CloseDisk => offIndirect != 0;
            /// <summary>
            /// True while a vertical override is held.
            /// </summary>
            public bool BatchBuildStub => offDirect != 0;
            public double FindSelection()
            {
                if (offDirect == 0)
                    return onDirect;
                else
                    return offDirect;
            }
            public double AddMenu()
            {
                if (offIndirect == 0)
                    return onIndirect;
                else
                    return offIndirect;
            }
            /// <summary>
            /// True clears the vertical override and false clears the horizontal one.
            /// </summary>
            public void SearchConnection(bool offStateDisable)
            {
                if (offStateDisable)
                    offDirect = 0;
                else
                    offIndirect = 0;
            }

            /// <summary>
            /// The horizontal value is checked first; when errOnInd is non-null, errOnDir is
            /// ignored. Returns 1 if the value is below the current performance and 2 if it exceeds
            /// the table default; otherwise it stores the override and returns 0. For example, in
            /// Terminal with anp 0.15: 0.1 gives 1, 1.5 gives 2, and 0.5 is stored. When both are
            /// null it returns 0 and changes nothing.
            /// </summary>
            public int  LoadMethod(double? errOnInd, double? errOnDir) 
            {
                if (errOnInd != null && errOnInd < anp)
                    return 1;
                else if (errOnInd != null && errOnInd > onIndirect)
                    return 2;
                else if (errOnInd != null)
                {
                    offIndirect = (double)errOnInd;
                    return 0;
                }
                else if (errOnDir != null && errOnDir < anpVert)
                    return 1;
                else if (errOnDir !=null && errOnDir > onDirect)
                    return 2;
                else if (errOnDir != null){
                offDirect = (double)errOnDir;
                    return 0;
                    }
                return 0;
            }
        }
        /// <summary>
        /// With setCumulative true, inLimit is offered as the vertical override; otherwise it is
        /// offered as the horizontal one. The other argument comes from PluginSettings.DisableDisk.
        /// Returns a formatted message when the value is rejected and null when it is accepted.
        /// </summary>
        public string BuildEmulator(double inLimit, bool setCumulative)
        {
            int err;
            if (setCumulative)
            {
                double? buildAbstractAdd = null;
                PluginSettings.DisableDisk(ref buildAbstractAdd);
                err = RNPtable[currentRNP].LoadMethod(buildAbstractAdd,inLimit);
            }
            else
            {
                double? declareCarousel = null;
                PluginSettings.DisableDisk(ref declareCarousel);
                err = RNPtable[currentRNP].LoadMethod(inLimit, declareCarousel);
            }
            if (err == 1 || err == 2)
                return string.Format(NetworkConverter.AttachTemplate(163675), setCumulative ? NetworkConverter.AttachTemplate(163714) : "");
            else
                return null;
        }
        /// <summary>
        /// leftOnly selects whether to report a vertical override (true) or a horizontal override
        /// (false).
        /// </summary>
        public bool OrderCommand(bool leftOnly)
        {
            if (leftOnly)
                return RNPtable[currentRNP].BatchBuildStub;
            else
                return RNPtable[currentRNP].CloseDisk;
        }
        public bool ReduceServer()
        {
            return navigation.adirs.EditFunction();
        }


        public override void processSlow(double elapsed)
        {
            // Below 15000 on the FMS reading, the mode is Terminal when OrderServer() is true and
            // the gear is up. Otherwise it is ApproachIAN or Approach, depending on
            // IANApproachReady. At 15000 or above the mode is Enroute.
            double fmsAGLAlt = navigation.fms.ToggleAddin();
            if (fmsAGLAlt < 15000)
            {
                if (PathTree.EditClient.OrderServer() && !PathTree.EditClient.gearDown)
                    _currentRNP = RNPEnum.Terminal;
                else
                {
                    if (navigation.fms.IANApproachReady)
                        _currentRNP = RNPEnum.ApproachIAN;
                    else
                        _currentRNP = RNPEnum.Approach;
                }
            }
            else
                _currentRNP = RNPEnum.Enroute;

                    double[] fmspos = PathTree.EditClient.getFMSPosition();
                    // The horizontal figure is 0.08 plus the FMS-to-aircraft distance plus the
                    // current bias, with 0.01 added below 200 radio altitude. For example, a
                    // distance of 0.02 and a bias of 0 give 0.10, or 0.11 when low.
                    double rte = util.distance(fmspos[0], fmspos[1], PathTree.EditClient.latitude, PathTree.EditClient.longitude);
                    if (rte < 0)
                        rte = .050;
                    double ppos = 0.08;
                    anp = ppos + rte + bias;
                    if (PathTree.EditClient.getRadioAlt < 200)
                    {
                        
                        anp +=0.01;
                    }

                    // A new random event is scheduled 5 to 14 seconds ahead whenever none is
                    // pending.
                    if (eventTimer == DateTime.MinValue)
                    {
                        eventTimer = DateTime.Now.AddSeconds(5 + random.Next(10));
                    }

                DateTime now = DateTime.Now;
                    if (now.CompareTo(eventTimer) > 0)
                    {
                        // Resetting to MinValue makes the next tick schedule the following event.
                        eventTimer = DateTime.MinValue;
                        int rndInt = random.Next(20);
                        // 15 of the 20 possible outcomes clear the bias; the rest go through the
                        // remaining branches.
                        if (rndInt < 15)
                            bias = 0;
                        else if (rndInt < 2)
                            bias = 0.020 * (random.Next(1) == 0 ? 1 : -1);
                        else
                            bias = 0.010 * (random.Next(1) == 0 ? 1 : -1);
                        
                        // The vertical figure is 75 plus the gap between true altitude and the
                        // mean of the two static port altitudes, truncated to an int. For example,
                        // 10050 against ports at 10000 and 10020 gives 115.
                        double baroAlt = (PathTree.EditClient.navigation.adirs.airdata.staticPort[0].alt + PathTree.EditClient.navigation.adirs.airdata.staticPort[1].alt) / 2;
                        double altDiff = Math.Abs(PathTree.EditClient.altitude - baroAlt);
                        double factor = 1.0;
                        anpVert = (int)((75 * factor) + altDiff);
                    }
        }

        /// <summary>
        /// Passed to the BookmarkToken in the constructor as its condition, which ties the message
        /// to ViewToolbox.
        /// </summary>
        private bool QuoteDirectory()
            {
                return ViewToolbox();
            }
    }

    class TextFileCollection : CheckBoxConfigurator
    {
        public static string parentNames = NetworkConverter.AttachTemplate(163942);
        public TextFileCollection() : base()
        {
        }

        /// <summary>
        /// When enabled, returns the same BitmapOptions.DisableActivity implementor for every
        /// instance number.
        /// </summary>
        public override CyvoTor.IHardwareImplementor createImplementor(int instance)
        {
            if (!enabled) return null;
            return BitmapOptions.DisableActivity;
        }

        /// <summary>
        /// Shown only when the license has Feature9.
        /// </summary>
        public override bool visible => DiskSet.instance.hasFeature(LogicNP.CryptoLicensing.LicenseFeatures.Feature9);
        public override string xmlName => NetworkConverter.AttachTemplate(163846);
        public override string Family => parentNames;
        public override string configDescription => NetworkConverter.AttachTemplate(163859);

        /// <summary>
        /// Every hardware entry requests the RADIOPANELS gate selector.
        /// </summary>
        public override GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry)
        {
            return GateSelectorEnum.RADIOPANELS;
        }
    }
}
