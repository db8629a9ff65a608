/*
 * Builds the aircraft's fire and smoke protection model. The constructor creates network alerts
 * for engine and APU fire and for engine overheat, three fire bottles that share one extinguisher
 * test switch, and three fire handles. Each handle is wired to the bottle array, a fire alert, an
 * overheat alert and a "handle pulled" element. It then registers the warning lamps and test
 * switches under the aircraft's active mode, adds a lavatory smoke alert, and creates the cargo
 * fire panel. Lamp states come from getter delegates on two small binding objects that hold the
 * aircraft, the owner and the smoke alert.
 */
using System.Runtime.CompilerServices;
using CyvoTor;
using ObdeTro;
using BeldaLor;

namespace AlteLin
{
    internal partial class FireSystem : LabeledItem
    {
        #region Private Instance Vars
        private bool faultInopTest;
        private bool overheatFireTest;
        /// <summary>
        /// Three handles, indexed 0 for engine 1, 1 for engine 2 and 2 for the APU, matching the
        /// order of EngineFireHandles.
        /// </summary>
        private ControlSurfaceIndicator[] fireHandles;
        /// <summary>
        /// Three bottles; the whole array is handed to every fire handle.
        /// </summary>
        private FireBottle[] fireBottles;
        private CargoFirePanel cargoFirePanel;
        private Aircraft aircraft;
        #endregion
        #region Public Instance Vars
        /// <summary>
        /// Public field, not a property, holding one "handle pulled" element per handle, in the
        /// same index order as fireHandles.
        /// </summary>
        public NetworkElement[] EngineFireHandles;

        public NetworkElement Engine1FireAlert { get; private set; }

        public NetworkElement Engine2FireAlert { get; private set; }

        public NetworkElement Engine1OverheatAlert { get; private set; }

        public NetworkElement Engine2OverheatAlert { get; private set; }

        public NetworkElement ApuFireAlert { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Everything is wired here, and the order of the steps matters, as the comments below
        /// explain.
        /// </summary>
        public FireSystem(Aircraft f) : base("Fire")
        {
            fireHandles = new ControlSurfaceIndicator[3];
            fireBottles = new FireBottle[3];

            // The indicator getters and the overheat test handler used further down are bound to
            // this instance's methods, so it must be filled in before they are created.
            FireIndicatorBindings p = new FireIndicatorBindings();
            p.Context = f;
            p.Owner = this;

            SmokeIndicatorBindings smoke = new SmokeIndicatorBindings();

            aircraft = f;

            Engine1FireAlert = new NetworkElement("Fire engine 1", EntityResolver.ToEntityId(GlobalEntityEnum.F_FIRE_1),
                new CyvoTor.ATA(new short[] { 26, 11 }), "Fire in the left engine has been detected.", "Fire", "Engine 1");
            Engine2FireAlert = new NetworkElement("Fire engine 2", EntityResolver.ToEntityId(GlobalEntityEnum.F_FIRE_2),
                new CyvoTor.ATA(new short [] { 26, 11 }), "Fire in the right engine has been detected.", "Fire", "Engine 2");
            ApuFireAlert = new NetworkElement("Fire APU", EntityResolver.ToEntityId(GlobalEntityEnum.F_FIRE_APU),
                new CyvoTor.ATA(new short[] { 26, 15 }), "Fire in the APU has been detected.", "Fire", "APU");

            Engine1OverheatAlert = new NetworkElement("Overheat engine 1", EntityResolver.ToEntityId(GlobalEntityEnum.F_OVERHEAT_1),
                new CyvoTor.ATA(new short[] { 26, 11 }), "An overheat in the left engine has been detected.", "Overheat", "Engine 1");
            Engine2OverheatAlert = new NetworkElement("Overheat engine 2", EntityResolver.ToEntityId(GlobalEntityEnum.F_OVERHEAT_2),
                new CyvoTor.ATA(new short [] { 26, 11 }), "An overheat in the right engine has been detected.", "Overheat", "Engine 2");

            EngineFireHandles = new NetworkElement[]
            {
                new NetworkElement("Engine 1 fire handle pulled", FailDomainEnum.Engine),
                new NetworkElement("Engine 2 fire handle pulled", FailDomainEnum.Engine),
                new NetworkElement("APU fire handle pulled", FailDomainEnum.Engine),
            };

            // The engine fire and overheat alerts raise their changes on the aircraft's
            // OnElementChanged.
            Engine1FireAlert.ElementChanged += new NetworkElement.ElementChangedHandler(p.Context.OnElementChanged);
            Engine2FireAlert.ElementChanged += new NetworkElement.ElementChangedHandler(p.Context.OnElementChanged);
            Engine1OverheatAlert.ElementChanged += new NetworkElement.ElementChangedHandler(p.Context.OnElementChanged);
            Engine2OverheatAlert.ElementChanged += new NetworkElement.ElementChangedHandler(p.Context.OnElementChanged);

            WarningGroup overheatGroup = WarningIndicators.GetItem(ZenreVio.warningGroupEnum.OVHT_DET);

            // One three-position switch (Off, 1, 2) is shared by all three bottles.
            MultiStateSwitch extinguisherTest = new MultiStateSwitch("Fire Ext test", EntityResolver.ToEntityId(GlobalEntityEnum.S_FIRE_EXT_TEST),
                ItemGroup.Primary, "Off", "1", "2");

            Element category;

            // Bottles are built first so the array each handle receives already holds them.
            for (int i = 0; i < fireBottles.Length; i++)
            {
                fireBottles[i] = new FireBottle(p.Context, i, extinguisherTest);
            }

            // The alerts are picked by index. For i=0, Engine1FireAlert and Engine1OverheatAlert;
            // for i=1, Engine2FireAlert and Engine2OverheatAlert; for i=2, ApuFireAlert and
            // Engine2OverheatAlert.
            for (int i = 0; i < fireHandles.Length; i++)
            {
                fireHandles[i] = new ControlSurfaceIndicator(
                    p.Context, i, 
                    fireBottles, 
                    i == 2 ? ApuFireAlert : (i == 0 ? Engine1FireAlert : Engine2FireAlert), 
                    i == 0 ? Engine1OverheatAlert : Engine2OverheatAlert,
                    EngineFireHandles[i]);
            }

            new IndicatorLamp("Fire Fault", EntityResolver.ToEntityId(GlobalEntityEnum.I_FIRE_FAULT),
                ItemGroup.Primary, new IndicatorLamp.IndicatorStateGetter(p.GetEngine1Indicator), overheatGroup)
                .BindEntity(EntityResolver.ToEntityId(GlobalEntityEnum.S_FIRE_FAULT_PTT), false);

            // A new category that the wheel-well lamp below is filed under.
            category = new Element("Fire Protection and Detection");

            // Connects the new category to the active mode's root category.
            new ConnectorNode(category,
                new Element[] { p.Context.ActiveMode.RootCategory });

            new IndicatorLamp("Fire APU Det Inop", EntityResolver.ToEntityId(GlobalEntityEnum.I_FIRE_APU_DET_INOPT),
                ItemGroup.Primary, p.Context.ActiveMode.Categories[4], new IndicatorLamp.IndicatorStateGetter(p.GetEngine2Indicator), overheatGroup)
                .BindEntity(EntityResolver.ToEntityId(GlobalEntityEnum.S_FIRE_APU_DET_INOPT_PTT), false);

            // The object initializer sets the red colour and flashing before BindEntity is called
            // on the result.
            new IndicatorLamp("Fire Wheel well",
                EntityResolver.ToEntityId(GlobalEntityEnum.I_FIRE_WHEEL_WELL_OVT),
                ItemGroup.Primary, category, new IndicatorLamp.IndicatorStateGetter(p.GetApuIndicator), overheatGroup)
                {
                    lampColor = IndicatorColor.RED,
                    IsFlashing = true
                }
                .BindEntity(EntityResolver.ToEntityId(GlobalEntityEnum.S_FIRE_WHEEL_WELL_OVT_PTT), false);

            // Its three positions are Off, Fault/Inop and Ovht/Fire, and a change is handled by
            // OnOverheatTestChanged on the bindings object.
            new MultiStateSwitch("Ovht test", EntityResolver.ToEntityId(GlobalEntityEnum.S_FIRE_FAULT_TEST),
                ItemGroup.Primary, new MultiStateSwitch.StateChangedHandler(p.OnOverheatTestChanged), "Off", "Fault/Inop", "Ovht/Fire");

            // Created with a null entity id, unlike the other alerts; the lavatory smoke lamp
            // reads its state through the smoke bindings.
            smoke.SmokeAlert = new NetworkElement("Lavatory smoke", (GlobalEntityId)null,
                new CyvoTor.ATA(new short[] { 26, 14 }), "Smoke has been detected in a lavatory.", "Smoke", "Lavatory");

            new IndicatorLamp("Lavatory smoke", "LAVATORY SMOKE", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_LAV_SMOKE),
                ItemGroup.Secondary, new IndicatorLamp.IndicatorStateGetter(smoke.GetSmokeIndicator),
                WarningIndicators.GetItem(ZenreVio.warningGroupEnum.OVERHEAD));

            // Created last, from the aircraft; IsSelfTestDone reads its DischargeReady flag.
            cargoFirePanel = new CargoFirePanel(p.Context);
        }
        #endregion


        #region Class Implementation

        /// <summary>
        /// Mirrors cargoFirePanel.DischargeReady, so reading it before the constructor finishes
        /// would fail on a null panel.
        /// </summary>
        [DisplayText]
        public bool IsSelfTestDone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cargoFirePanel.DischargeReady;
            }
        }

        /// <summary>
        /// Returns false in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFireBypassed()
        {
            return false;
        }

        private sealed partial class FireIndicatorBindings
        {
            /// <summary>
            /// Set to the FireSystem under construction.
            /// </summary>
            public FireSystem Owner;
            public Aircraft Context;
        }

        private sealed partial class SmokeIndicatorBindings
        {
            /// <summary>
            /// Assigned after the bindings object is created; the smoke lamp getter reads it.
            /// </summary>
            public NetworkElement SmokeAlert;
        }

        #endregion
    }
}
