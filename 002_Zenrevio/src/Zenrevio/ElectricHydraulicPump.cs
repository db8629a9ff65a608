/*
 * Models an electric hydraulic pump whose output is a weighted blend of its supply element's
 * reading and an inherited value. It also derives overheat, efficiency and lamp brightness from
 * that output. OnRender refreshes PumpOutput and sets the flag that the overheat monitor reads
 * through IsOverheated. OnClose and the lamp getter read the same PumpOutput, so they see the
 * value from the latest OnRender. The pump index given at construction fixes the entity ids, mode
 * entry and lamp channel used.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    class ElectricHydraulicPump : _dR1rB2LxQcteVcEBzWzjFs1R4aF
    {
        private Element supplyElement;

        private Element controlElement;

        private IndicatorLamp overheatLamp;

        private CachedPage2 overheatMonitor;

        private NetworkElement partialFailure;

        private NetworkElement mainFailure;

        private double cachedValue1;

        private double cachedValue2;

        private double pumpOutput;

        [DisplayText]
        public double Efficiency;

        private double cachedValue3;

        private int pumpIndex;

        private int lampChannel;

        private double fluidQuantity;

        private bool isOverheated;

        private bool stateFlag;

        [DisplayText]
        public double PumpOutput
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return pumpOutput;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                pumpOutput = value;
            }
        }

        [DisplayText]
        public double OutputPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetPressure();
            }
        }

        /// <summary>
        /// An x of 0 picks entity ids 218/220/222 and mode entry 4, and any other value picks
        /// 217/219/221 and entry 5. If either feature flag is set, a mechanical and a partial
        /// failure are built, otherwise one generic failure; in every case only mainFailure goes to
        /// NotifyAnnotation.
        /// </summary>
        public ElectricHydraulicPump(Aircraft v, string w, int x,
            Element y, Element z)
            : base(w, (ObdeTro.GlobalEntityEnum)(x == 0 ? 218 : 217),
            (ObdeTro.GlobalEntityEnum)(x == 0 ? 220 : 219), z,
            x, v.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn[x == 0 ? 4 : 5])
        {
            pumpIndex = x;
            lampChannel = x == 0 ? 0 : 2;
            supplyElement = y;
            controlElement = z;
            PumpOutput = 0;
            overheatMonitor = new CachedPage2(w + " overheat", null,
                new ActivityScope(new short[] { 29 }),
                new CachedPage2.ReadyCheck(IsOverheated),
                new Action(OnOverheatTriggered));
            if (AircraftOptions.FeatureFlags._odXM3WUwlbYbzbvWKURhkmdg1EE || AircraftOptions.FeatureFlags._sZ0L6u4L3tS7EHmHD3oblEscdcL)
            {
                mainFailure = new NetworkElement(w + " mechanical failure", null,
                    new ActivityScope(new short[] { 29 }),
                    "Mechanical failure in EMDP.",
                    "Hydraulic Pump Low Pressure - Electric", w, new _Mkk7qW1C9pAqec5fG52v2G6ituc[1]);

                partialFailure = new NetworkElement(w + " partial failure", null,
                    new ActivityScope(new short[] { 29 }),
                    "Electric hydraulic pump is not efficient. Crew should shut down this pump to avoid overheat.",
                    "Elec Hydraulic Partial", w, new _Mkk7qW1C9pAqec5fG52v2G6ituc[1]);
            }

            else
                mainFailure = new NetworkElement(w + " failure", null,
                    new ActivityScope(new short[] { 29 }),
                    "Electric hydraulic pump failed.",
                    "Elec Hydraulic", w, new _Mkk7qW1C9pAqec5fG52v2G6ituc[1]);

            NotifyAnnotation(mainFailure);

            overheatLamp = new IndicatorLamp(w + " OVHT", "OVERHEAT",
                EntityResolver.ToEntityId((ObdeTro.GlobalEntityEnum)(x == 0 ? 222 : 221)),
                ElementCategory._7y38mVcCojhEn89asZEVEDytv3G,
                v.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn[x == 0 ? 4 : 5],
                new IndicatorLamp.IndicatorStateGetter(GetOverheatIndicatorState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.HYD));


            // The supply element is removed from the child list but stays in supplyElement, which
            // GetPressure still reads.
            RemoveChild(y);
        }
        /// <summary>
        /// Both overrides return a fixed false whatever the state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsPumpEnabled() {
            return false;
        }

        protected override bool IsPressureLow()
            => false;

        public override void OnRender()
        {
            // When the flag is clear, output drops to zero but isOverheated keeps its last value.
            if (_l7Py65ET7PcnZVwYcKJSm9bRV65._f9hLcCNHlIiYJYHHEbpfBJbOE9B._dwhCafZhIRcONF09CaK7nv3fb6p)
            {
                PumpOutput = OutputPressure;
                // Overheat starts above an output of about 255.15. For example, 260 gives 265.17
                // (true) and 250 gives 254.52 (false).
                isOverheated = PumpOutput * 1.064052f - 11.48873f > 260.0;
            }
            else
                PumpOutput = 0.0f;
        }
        protected override double GetPressure()
        {
            double f = supplyElement._guMOp34FlS3z7p2E8QtkpM63lxZuoPtAV1KzdtUzG59Ygqe3();
            double f2 = _qa0UcB3u9yruJJYdGBm4epYdZwR;
            // The weights 0.9 and 0.2 sum to 1.1, so this is a weighted mean leaning 9:2 toward
            // the supply reading. Equal inputs of 100 return 100, and 3000 with a zero second
            // input returns about 2454.5.
            return (f * 0.9 + f2 * 0.2) / 1.1;
        }

        [DisplayText]
        public double FluidQuantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fluidQuantity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                if (fluidQuantity != value)
                {
                    fluidQuantity = value;
                }
            }
        }
        public override void FlushBuffers(double v)
        {
            // The first matching branch wins. 28 to 31 inclusive can start the element, and above
            // 27.5 or below 1.5 can stop it. Exactly -1 or -2 reaches the third branch only if the
            // second branch's check returned false, since both are below 1.5.
            if (controlElement.IsTurningOn() && (v >= 28.0 && v <= 31.0) && _taI994grtZSQnMdhJM3ShDE8yJd(v, 1, controlElement))
                controlElement.SimStart(true, false);

            else if (controlElement.IsTurningOff() && (v > 27.5 || v < 1.5) && _taI994grtZSQnMdhJM3ShDE8yJd(v, 0, controlElement))
                controlElement.SimStart(false, false);

            else if (controlElement.IsTurningOff() && (v == -1.0 || v == -2.0) && _taI994grtZSQnMdhJM3ShDE8yJd(v, 2, controlElement))
                controlElement.SimStart(false, false);

        }
        public override void OnClose()
        {
            float num2 = (float)PumpOutput;
            // Capping at 120 makes 1 the highest Efficiency: 60 gives 0.5 and 300 gives 1.0, while
            // negative output is not clamped.
            num2 = Math.Min(num2, 120f);
            Efficiency = num2 / 120.0;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsOverheated()
        {
            return isOverheated;
        }

        /// <summary>
        /// Passed to the overheat monitor as its action; it ends by passing 0.0 and then 180 to the
        /// control element.
        /// </summary>
        void OnOverheatTriggered()
        {
            _YYtGi4UoUX10ZkSV7m2CaTcvoyA._WQXHuGmWwoQkwZRDVPypY55LFyRG();
            _YYtGi4UoUX10ZkSV7m2CaTcvoyA._i7ILgOkwzQv2PsXMlxjzRh6ZaQw();
            _YYtGi4UoUX10ZkSV7m2CaTcvoyA._HH18RbpKNup6NTcQQE5sKdjBVRg();
            controlElement._VHWL5wftuZVidYFVUIzLN9arVwd(0.0, false);
            controlElement._93xWIcUw2OvwYKsjjMCB08zV9P8(180.0f);

        }
        CyvoTor.IndicatorState GetOverheatIndicatorState()
        {
            // Brightness starts above an output of 110, so 150 gives 40/80 = 0.5. It is not
            // capped, so 270 gives 2.0.
            return new CyvoTor.IndicatorState(0, lampChannel, Math.Max((int)PumpOutput - 110, 0) / 80.0);
        }
    }
}
