/*
 * Defines the bleed trip failure annotation, a per-side BleedSystem and a start valve. Each
 * BleedSystem creates three failure NetworkElements and a BLEED TRIP OFF lamp whose state a lambda
 * reads from a panel chosen by index. Each update copies the Module1 trip value into the trip
 * switch before the base update runs. StartValve publishes its bridge indicator as 1 or 0 when
 * rendered, and IsOpen reads ground text cells.
 */
using AlteLin;

namespace AlteLin
{
    /// <summary>
    /// Represents a bleed trip warning
    /// </summary>
    class BleedTripWarning : NetworkElement
    {
        /// <summary>
        /// The last argument is a one-entry array whose slot holds the element type's default
        /// value.
        /// </summary>
        public BleedTripWarning(string name, string side)
           :
           base(name, null, new CyvoTor.ATA(new short[] { 36 }),
           "Overheat or overpressure has been detected in a bleed air duct. The associated bleed air valve has been shutdown and the duct will no longer provide bleedair pressure. Crew can reset the situation with the trip reset button and should monitor duct pressure.", "Bleed trip", side, new _Mkk7qW1C9pAqec5fG52v2G6ituc[1])
        { }

        /// <summary>
        /// This override only defers to the base.
        /// </summary>
        public override FailureSet GetGroup()
        {
            return base.GetGroup();
        }
    }


    /// <summary>
    /// Represents a bleed set
    /// </summary>
    class BleedSystem : Element
    {
        int index;
        Aircraft aircraft;

        NetworkElement bleedTrip;
        NetworkElement highStageLockedClose;
        NetworkElement stageShift;

        MultiStateSwitch tripSwitch;

        public BleedSystem(int index, MultiStateSwitch tripSwitch, Aircraft aircraft)
            : base("Bleed" + (index + 1))
        {
            // Index 0 is Left and every other index is Right.
            var sidename = index == 0 ? "Left" : "Right";

            this.index = index;
            this.aircraft = aircraft;
            this.tripSwitch = tripSwitch;

            bleedTrip = new BleedTripWarning(sidename + " Bleed trip", sidename);

            // Unlike the other two failures, this one passes an empty array rather than a
            // one-entry array.
            highStageLockedClose = new NetworkElement(sidename + " High stage locked close", null,
                        new CyvoTor.ATA(new short[] { 36 }),
                        "High pressure stage of the bleedair system will not open. Only low pressure bleedair will be available. Crew should keep the pneumatic isolation valve open.",
                        "High stage locked close", sidename,
                        new _Mkk7qW1C9pAqec5fG52v2G6ituc[] { });

            stageShift = new NetworkElement(sidename + " Bleed Stage shift", null,
                                    new CyvoTor.ATA(new short[] { 36 }),
                                    "The bleedair system will not properly close the high stage bleedair valve at high power engine settings. The bleedair duct will be overpressured, causing a bleed trip. Crew should keep the bleedair valve closed.",
                                    "Bleed stage shift", sidename, new _Mkk7qW1C9pAqec5fG52v2G6ituc[1]);

            // The lamp is not stored, and its getter holds this instance. It uses the first entry
            // of aircraft.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn.
            new IndicatorLamp("Bleed trip off " + (index + 1) ,
                "BLEED TRIP OFF",
                EntityResolver.ToEntityId(index == 0 ? ObdeTro.GlobalEntityEnum.P92_BLEED_TRIP_OFF_L : ObdeTro.GlobalEntityEnum.P92_BLEED_TRIP_OFF_R),
                ElementCategory._NN8MHRd5X4rnzodYNwOjb1qdJEi,
                aircraft.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn[0],
                new IndicatorLamp.IndicatorStateGetter(() => GetIndicatorState()),
                WarningIndicators.GetItem(ZenreVio.warningGroupEnum.AIR_COND));
        }
        public override void OnUpdate()
        {
            // Only when the flag is set is the value copied into tripSwitch, and that happens
            // before base.OnUpdate runs.
            if (Module1.rev_mult_bleedTrip[index]._48S5m5ZwzpZ)
            {
                tripSwitch._u0BkuKC1wOh(Module1.rev_mult_bleedTrip[index]._C2e6G8BJzWx());
            }

            base.OnUpdate();
        }

        public void Refresh6()
        {
            // Handles indexes 0 through 3; any other index does nothing.
            switch (index)
            {
                case 0: Module1.rev_rkr1BleedTrip._rVxI21BRKw9(true); break;
                case 1: Module1.rev_rkr2BleedTrip._rVxI21BRKw9(true); break;
                case 2: Module1.rev_rkr3BleedTrip._rVxI21BRKw9(true); break;
                case 3: Module1.rev_rkr4BleedTrip._rVxI21BRKw9(true); break;
            }
        }
        CyvoTor.IndicatorState GetIndicatorState()
        {
            // Index 0 reads gaugePanel and index 1 reads mainInstrumentCoverPanel. A true result
            // maps to On and false to Off, and any other index reports Unpowered.
            switch (index)
            {
                case 0: return Module1.gaugePanel._97SvZNx29jw() ? CyvoTor.IndicatorState.On : CyvoTor.IndicatorState.Off;
                case 1: return Module1.mainInstrumentCoverPanel._97SvZNx29jw() ? CyvoTor.IndicatorState.On : CyvoTor.IndicatorState.Off;
                default: return CyvoTor.IndicatorState.Unpowered;
            }
        }
    }

    /// <summary>
    /// Represents a start valve
    /// </summary>
    class StartValve : Element
    {
        ComponentBridge bridge;

        public StartValve(ComponentBridge bridge, Element parent)
            :
        base("Startvalve")
        {
            this.bridge = bridge;
            AddChild(parent);
        }

        public override void OnRender()
        {
            // On maps to 1, and Off, Unpowered or any other state maps to 0.
            Module1.var_APU_BypassisolationPosition = bridge._6TZAcKhL7vU == CyvoTor.IndicatorState.On ? 1 : 0;
        }

        public bool IsOpen()
        {
            // The valve is open when cells 2 and 3 both read exactly "X", or when cell 4 alone
            // does. The comparison is case-sensitive.
            return (Module1.gnd_txt_C541_2.Text == "X" && Module1.gnd_txt_C541_3.Text == "X") || Module1.gnd_txt_C541_4.Text == "X";
        }

    }
}
