/*
 * Models one side's duct leak and wing-body overheat. The constructor attaches a duct leak breaker
 * to the parent, announces a duct leak failure, detaches the parent and builds the overheat lamp.
 * OnClose publishes leakAmount and the lamp state to Module1, keyed by list index and by aircraft.
 * The lamp state comes from gnd_screw1 or gnd_screw2, depending on the aircraft.
 */
using AlteLin;

namespace AlteLin
{
    /// <summary>
    /// Duct leak
    /// </summary>
    class WingBodyOverheat : Element
    {
        IndicatorLamp overheatLamp;
        Aircraft aircraft;
        MultiStateSwitch bleedSwitch;
        Element parentElement;
        /// <summary>
        /// Starts at 0 and is written to Module1 on every close.
        /// </summary>
        [DisplayText]
        double leakAmount = 0;
        Breaker leakBreaker;

        public WingBodyOverheat(int side, Aircraft aircraft, MultiStateSwitch bleedSwitch, Element parent)
            : base("Wing Body " + side)
        {
            this.aircraft = aircraft;
            this.bleedSwitch = bleedSwitch;
            parentElement = parent;

            leakBreaker = new Breaker("Duct leak", 30);
            // The parent becomes a child of the breaker before _2BprLLLousMmEsnX9CA0rkuo9IG is
            // called on it.
            leakBreaker.AddChild(parent);
            leakBreaker._2BprLLLousMmEsnX9CA0rkuo9IG();

            // Here side 1 is Left and any other value is Right, unlike BleedSystem, where index 0
            // is Left.
            var sidename = side == 1 ? "Left" : "Right";

            NotifyAnnotation(new NetworkElement("Duct leak " + sidename, null, new CyvoTor.ATA(new short[] { 36 }), "The bleedair duct is leaking, causing hot air to enter the wing area. This will cause a wing body overheat situation. Crew should isolate the problem and close the bleedair and pneumatic isolation valves.", "Duct leak", sidename, new _Mkk7qW1C9pAqec5fG52v2G6ituc[1]));

            // RemoveChild runs after NotifyAnnotation, so the parent is still attached when the
            // annotation is raised.
            RemoveChild(parent);

            overheatLamp = new IndicatorLamp("Wing-body overheat " + side,
                "WING BODY OVERHEAT",
                EntityResolver.ToEntityId(side == 1 ? ObdeTro.GlobalEntityEnum.P92_WING_BODY_OVERHEAT_L : ObdeTro.GlobalEntityEnum.P92_WING_BODY_OVERHEAT_R),
                ElementCategory._NN8MHRd5X4rnzodYNwOjb1qdJEi,
                new IndicatorLamp.IndicatorStateGetter(() => GetIndicatorState()),
                WarningIndicators.GetItem(ZenreVio.warningGroupEnum.AIR_COND));
        }

        public override void OnClose()
        {
            // _ListIndex must fall inside rev_mult_wingBodyOHT.
            Module1.rev_mult_wingBodyOHT[_ListIndex]._rVxI21BRKw9(leakAmount);
            Module1.rev_mult_wingBodyOHT[_ListIndex]._8GIPoBquuw8(GetIndicatorState());

            // For an aircraft matching neither value, neither DUCT_LEAK output is written.
            if (aircraft == Aircraft._8baL9AacDwqfeuSsWqf3lOBTBGX)
                Module1.out_DUCT_LEAK_1 = leakAmount;
            else if (aircraft == Aircraft._CFr8Vo8XPx4S3nJNdiOgJkgvPYX)
                Module1.out_DUCT_LEAK_2 = leakAmount;
        }

        CyvoTor.IndicatorState GetIndicatorState()
        {
            if (aircraft == Aircraft._8baL9AacDwqfeuSsWqf3lOBTBGX)
                return Module1.gnd_screw1._6TZAcKhL7vU.state;
            if (aircraft == Aircraft._CFr8Vo8XPx4S3nJNdiOgJkgvPYX)
                return Module1.gnd_screw2._6TZAcKhL7vU.state;
            // Any other aircraft gets Unpowered.
            return CyvoTor.IndicatorState.Unpowered;
        }
    }


}
