using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BeldaLor;
using CyvoTor;
using Xunit;

namespace Suite.Tests
{
    public class Server002Tests
    {
        private static void Wire(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>
        /// The alternate flaps drive (RegistryResolver) stepped with the network: it is commanded only
        /// while standby hydraulics are supplied and the arm switch is on; position 1 retracts.
        /// </summary>
        [Fact]
        public void SystemsModel_AlternateFlapsDriveFollowsStandbyHydraulicsAndSwitches()
        {
            var pump = new Switch("stby pump", null, Domain.Hydraulic, "OFF", "ON");
            var stbyHyd = new Element("stby hyd");
            stbyHyd.connect(pump);
            var arm = new Switch("alt flaps arm", null, Domain.Hydraulic, "OFF", "ARM");
            var flaps = new Switch("alt flaps", null, Domain.Hydraulic, "OFF", "UP", "DOWN");
            var drive = new ZenreVio.RegistryResolver();
            Wire(drive, "stbyHyd", stbyHyd);
            Wire(drive, "alterFlapsArm", arm);
            Wire(drive, "alternateFlaps", flaps);

            arm.setState(1, true, "test", false);
            flaps.setState(2, true, "test", false);
            Element.processAll(0.05);
            Assert.False(drive.commanded);

            pump.setState(1, true, "test", false);
            Element.processAll(0.05);
            Assert.True(stbyHyd.isActive());
            Assert.True(drive.commanded);
            Assert.Equal(1, drive.direction);

            flaps.setState(1, true, "test", false);
            Element.processAll(0.05);
            Assert.Equal(-1, drive.direction);

            arm.setState(0, true, "test", false);
            Element.processAll(0.05);
            Assert.False(drive.commanded);
        }
        /// <summary>
        /// A failure armed on the standby hydraulics takes the alternate flaps drive down with it;
        /// resetting the failure brings it back on the next cycle.
        /// </summary>
        [Fact]
        public void Failures_FailedSourceStopsTheDriveUntilReset()
        {
            var pump = new Switch("stby pump 2", null, Domain.Hydraulic, "OFF", "ON");
            var stbyHyd = new Element("stby hyd 2");
            stbyHyd.connect(pump);
            var failure = new Failure("fail.test.stbyhyd", null, new ATA(29), "Standby hydraulics", "Hydraulics", "STBY");
            stbyHyd.addFailure(failure);
            var arm = new Switch("alt flaps arm 2", null, Domain.Hydraulic, "OFF", "ARM");
            var flaps = new Switch("alt flaps 2", null, Domain.Hydraulic, "OFF", "UP", "DOWN");
            var drive = new ZenreVio.RegistryResolver();
            Wire(drive, "stbyHyd", stbyHyd);
            Wire(drive, "alterFlapsArm", arm);
            Wire(drive, "alternateFlaps", flaps);
            pump.setState(1, true, "test", false);
            arm.setState(1, true, "test", false);
            flaps.setState(1, true, "test", false);

            failure.softwareTrigger();
            Element.processAll(0.05);
            Assert.True(stbyHyd.failed);
            Assert.False(drive.commanded);

            failure.reset();
            Element.processAll(0.05);
            Assert.True(drive.commanded);
        }

        /// <summary>
        /// The electrical meters' failure memory (ConditionOptions): with the selectors in the test
        /// positions, a release steps through the memorized failures to the clear prompt, and a hold
        /// over 3 seconds there clears them, so the memory failure is not raised again.
        /// </summary>
        [Fact]
        public void FailureMemory_LongHoldAtTheClearPromptClearsTheMemory()
        {
            var fault = new Failure("fail.test.memorized", null, new ATA(24), "Memorized", "Electrical", "MEM");
            var memoryFailure = new Failure("fail.test.memory", null, new ATA(24), "Memory", "Electrical", "MEM");
            var memory = new[] { new ZenreVio.ConditionOptions.MemoryDictionary(fault, "TITLE", "MESSAGE") };
            var maint = new Switch("maint test", null, Domain.Electric, "OFF", "ON");
            var ac = new Switch("ac meters test", null, Domain.Electric, "0", "1", "2", "3", "4", "5", "TEST");
            var dc = new Switch("dc meters test", null, Domain.Electric, "0", "1", "2", "3", "4", "5", "6", "TEST");
            var meters = (ZenreVio.ConditionOptions)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ZenreVio.ConditionOptions));
            Wire(meters, "memory", memory);
            Wire(meters, "memoryItems", memoryFailure);
            Wire(meters, "maintSwitch", maint);
            Wire(meters, "acSwitch", ac);
            Wire(meters, "dcSwitch", dc);
            ac.setState(6, true, "test", false);
            dc.setState(7, true, "test", false);

            fault.set();
            memory[0].computeFail();
            fault.reset();
            meters.processState();
            Assert.True(memoryFailure.failed);

            // Two short presses: the memorized failure, then the clear prompt.
            for (int i = 0; i < 2; i++)
            {
                maint.setState(1, true, "test", false);
                meters.processState();
                maint.setState(0, true, "test", false);
                meters.processState();
            }
            maint.setState(1, true, "test", false);
            meters.processState();
            Wire(meters, "button", System.DateTime.Now.AddSeconds(-4));
            meters.processState();
            maint.setState(0, true, "test", false);
            meters.processState();

            Assert.False(memory[0].failure);
            Assert.False(memoryFailure.failed);
        }

        /// <summary>
        /// Performance maths: the altitude factor for indicated/true airspeed (1.4 at 20000 ft)
        /// and its inverse, Mach to true airspeed, and the standard-atmosphere temperature.
        /// </summary>
        [Fact]
        public void Performance_SpeedAndTemperatureFormulas()
        {
            Assert.Equal(350.0, ZenreVio.PackageDictionary.InsertEditor(250.0, 20000.0), 6);
            Assert.Equal(250.0, ZenreVio.PackageDictionary.GenerateFile(350.0, 20000.0), 6);
            Assert.Equal(661.8, ZenreVio.PackageDictionary.UpdateSymbol(0.0, 1.0), 1);
            Assert.Equal(-54.3, ZenreVio.PackageDictionary.ConnectCommand(35000), 1);
            Assert.Equal(0.0, ZenreVio.PackageDictionary.EnableBuilder(0));
        }

        /// <summary>
        /// Cockpit setup: a new profile takes each option's default; the posted setup form sets
        /// them, an option left out (an unchecked box) or posted unreadable stores 0, and the page
        /// marks the chosen entry of a list option.
        /// </summary>
        [Fact]
        public void CockpitSetup_PostedFormSetsTheProfile()
        {
            var unit = new ZenreVio.MenuItemOptions("Weight unit", "", "General", (ObdeTro.CockpitSetupItemsEnum)0, 0, "KGS", "LBS");
            var align = new ZenreVio.MenuItemOptions("Fast alignment", "", "IRS", (ObdeTro.CockpitSetupItemsEnum)14, 1);
            var clb = new ZenreVio.MenuItemOptions("Climb delta", "", "FMC", (ObdeTro.CockpitSetupItemsEnum)15, 1);
            var profile = ZenreVio.SetupProfile.BatchBuildStub("no such profile");
            Assert.Equal(0, profile.InsertNode((ObdeTro.CockpitSetupItemsEnum)0));
            Assert.Equal(1, profile.InsertNode((ObdeTro.CockpitSetupItemsEnum)14));

            profile.NavigateConnection(new System.Collections.Generic.Dictionary<string, string> { { unit.FindSelection, "1" }, { clb.FindSelection, "x" } });
            Assert.Equal(1, profile.InsertNode((ObdeTro.CockpitSetupItemsEnum)0));
            Assert.Equal(0, profile.InsertNode((ObdeTro.CockpitSetupItemsEnum)14));
            Assert.Equal(0, profile.InsertNode((ObdeTro.CockpitSetupItemsEnum)15));
            Assert.Contains("<option value=\"1\" selected >LBS</option>", unit.AddMenu(1));
            Assert.Contains("checked", align.AddMenu(1));
        }

        /// <summary>
        /// Cockpit setup: a profile file cut short by a partial write is not taken as an empty one,
        /// so the next save cannot replace the stored profiles with the defaults.
        /// </summary>
        [Fact]
        public void CockpitSetup_CutShortProfileFileIsNotTakenAsEmpty()
        {
            string dir = Programs.Scratch(), before = System.Environment.CurrentDirectory;
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "@"), "<profiles><menu name=\"Club\"><item");
            System.Environment.CurrentDirectory = dir;
            try
            {
                Assert.Throws<System.Xml.XmlException>(() => ZenreVio.SetupProfile.CloseDisk());
            }
            finally
            {
                System.Environment.CurrentDirectory = before;
            }
        }

        /// <summary>The about dialog opens with the licence text, one line higher per line of it.</summary>
        [Fact]
        public void Dialogs_AboutShowsTheLicence()
        {
            using (var about = new ZenreVio.ContextList("line one\nline two\n"))
            {
                about.Show();
                Assert.Equal(360 + 2 * 13, about.Height);
                Assert.Contains(about.Controls.Cast<System.Windows.Forms.Control>(), c => c.Text.Contains("line two"));
                about.Close();
            }
        }

        /// <summary>
        /// An IRS unit's alignment bits (its position and heading lights, the FMS position choice):
        /// in ATT it has no position, and a heading only once one is entered; in NAV it has both.
        /// </summary>
        [Fact]
        public void Irs_AttModeHasNoPositionAndHeadingOnlyOnceEntered()
        {
            var irs = (ZenreVio.CommandHelper.ConfigFactory)FormatterServices.GetUninitializedObject(typeof(ZenreVio.CommandHelper.ConfigFactory));
            Wire(irs, "totalFault", new Failure("fail.test.irs.total", null, new ATA(34), "IRS", "Navigation", "IRS"));
            Wire(irs, "posFault", new Failure("fail.test.irs.pos", null, new ATA(34), "IRS position", "Navigation", "IRS"));
            irs.mode = ZenreVio.CommandHelper.ConfigFactory.INSMode.ATT;
            Assert.False(irs.hasPosition);
            Assert.False(irs.hasHeading);
            Wire(irs, "knowsHeading", true);
            Assert.True(irs.hasHeading);
            Assert.False(irs.hasPosition);
            irs.mode = ZenreVio.CommandHelper.ConfigFactory.INSMode.NAV;
            Assert.True(irs.hasPosition);
        }

        /// <summary>
        /// Updates: a stable release counts as newer than its own betas, and betas order by build;
        /// equal text is the same version whatever its case.
        /// </summary>
        [Fact]
        public void Updates_ReleaseVersionsCompare()
        {
            var stable = new ZenreVio.EmulatorSite("1.05");
            var beta12 = new ZenreVio.EmulatorSite("1.05b12");
            var beta3 = new ZenreVio.EmulatorSite("1.05b3");
            Assert.True(stable > beta12);
            Assert.True(beta3 < beta12);
            Assert.False(beta12 < beta3);
            Assert.True(new ZenreVio.EmulatorSite("1.05B3") == beta3);
        }

        /// <summary>
        /// Updates: releases fetched from the update server merge into the known list; one with
        /// the same id and name replaces the entry, any other is added.
        /// </summary>
        [Fact]
        public void Updates_FetchedReleasesMergeIntoTheList()
        {
            var known = new System.Collections.Generic.List<ReleasesData>
            {
                new ReleasesData { Id = "1", Name = "Server", Version = "1.05b3" },
                new ReleasesData { Id = "2", Name = "Displays", Version = "1.04" }
            };
            ZenreVio.ConfigLayout.DisableDisk(known, new[]
            {
                new ReleasesData { Id = "1", Name = "Server", Version = "1.05" },
                new ReleasesData { Id = "2", Name = "Audio", Version = "1.05" }
            });
            Assert.Equal(new[] { "1.05", "1.04", "1.05" }, known.Select(r => r.Version).ToArray());
            Assert.Equal("Audio", known[2].Name);
        }

        /// <summary>
        /// The LCD settings dialog opens with the frame-log rate and log option it is given; a
        /// rate past its 600 Hz limit is refused.
        /// </summary>
        [Fact]
        public void Dialogs_LcdSettingsShowTheGivenRate()
        {
            using (var settings = new ZenreVio.MatrixOrbitalSettingsForm(50, true))
            {
                settings.Show();
                Assert.Equal(50m, settings.numericValue.Value);
                Assert.True(settings.logCheckBox.Checked);
                settings.Close();
            }
            Assert.Throws<System.ArgumentOutOfRangeException>(() => new ZenreVio.MatrixOrbitalSettingsForm(601, false));
        }

        /// <summary>
        /// The landing gear's brake switch (LandingGearSystem): moving it to position 1 disarms an
        /// armed autobrake and still leaves the full brake command of 100 on both brakes.
        /// </summary>
        [Fact]
        public void Brakes_PositionOneDisarmsTheAutobrakeAndKeepsFullBrake()
        {
            var sim = (ZenreVio.FormAttribute)FormatterServices.GetUninitializedObject(typeof(ZenreVio.FormAttribute));
            Wire(sim, "namesCache", Enumerable.Range(0, 2).Select(_ => (ObdeTro.XDataRef<float>)FormatterServices.GetUninitializedObject(typeof(ObdeTro.XDataRef<float>))).ToArray());
            var aircraft = (ZenreVio.PathTree)FormatterServices.GetUninitializedObject(typeof(ZenreVio.PathTree));
            Wire(aircraft, "outputMap", sim);
            var gear = (ZenreVio.LandingGearSystem)FormatterServices.GetUninitializedObject(typeof(ZenreVio.LandingGearSystem));
            gear.autobrake = (ZenreVio.LandingGearSystem.ComponentEditor)FormatterServices.GetUninitializedObject(typeof(ZenreVio.LandingGearSystem.ComponentEditor));
            Wire(gear.autobrake, "aircraft", aircraft);
            var listener = System.Activator.CreateInstance(typeof(ZenreVio.LandingGearSystem).GetNestedType("SwitchStateListener", BindingFlags.NonPublic), true);
            listener.GetType().GetField("aircraft").SetValue(listener, aircraft);
            listener.GetType().GetField("owner").SetValue(listener, gear);

            listener.GetType().GetMethod("OnStateChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(listener, new object[] { 0, 1 });
            Assert.True(gear.autobrake.isDisarmed);
            Assert.Equal(100, aircraft.CopyServer(0));
            Assert.Equal(100, aircraft.CopyServer(1));
        }

        /// <summary>
        /// The simulator link's payload total (PcitureLayout.RemoveToolbar) adds up the station
        /// weights that were set: 80 kg and 1000 kg give 1080 kg.
        /// </summary>
        [Fact]
        public void SimulatorLink_PayloadTotalAddsTheStationWeights()
        {
            var sim = (ZenreVio.PcitureLayout)FormatterServices.GetUninitializedObject(typeof(ZenreVio.PcitureLayout));
            sim.ChangeAction(0, Weight.fromKg(80));
            sim.ChangeAction(3, Weight.fromKg(1000));
            Assert.Equal(1080, sim.RemoveToolbar().kg, 6);
        }

        /// <summary>
        /// A flight state read from XML (Line, root "state") sets the aircraft's NAV1 radio from its
        /// NAV1 attribute: "117.30" gives 11730.
        /// </summary>
        [Fact]
        public void FlightState_ReadsTheRadioAttributes()
        {
            var aircraft = (ZenreVio.PathTree)FormatterServices.GetUninitializedObject(typeof(ZenreVio.PathTree));
            Wire(aircraft, "outputMap", new ZenreVio.VectorType());
            var nav1 = (ZenreVio.QueueConverter)FormatterServices.GetUninitializedObject(typeof(ZenreVio.QueueConverter));
            Wire(nav1, "aircraft", aircraft);
            aircraft.currentId = new System.Collections.Generic.Dictionary<RadioIDEnum, ZenreVio.QueueConverter> { [RadioIDEnum.NAV1] = nav1 };
            var instance = typeof(BaseAircraft).GetField("_aircraft", BindingFlags.Static | BindingFlags.NonPublic);
            object before = instance.GetValue(null);
            instance.SetValue(null, aircraft);
            try
            {
                var state = (ZenreVio.Line)new System.Xml.Serialization.XmlSerializer(typeof(ZenreVio.Line)).Deserialize(new System.IO.StringReader("<state NAV1=\"117.30\" course1=\"90\" />"));
                Assert.Equal(90, state.course1);
                Assert.Equal(11730, nav1.activeInt);
            }
            finally
            {
                instance.SetValue(null, before);
            }
        }
    }
}
