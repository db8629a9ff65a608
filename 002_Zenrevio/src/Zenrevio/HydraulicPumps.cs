/*
 * Defines two pressure sources. HydraulicPumpFailure registers one failure annotation labelled for
 * engine 1 or 2 and picks its pressure from one of two inherited values. Its EngineDrivenPressure
 * property scales a per-engine value read from the aircraft. StandbyHydraulicPump takes the lower
 * of two monitor readings as its pressure and publishes it in OnUpdate. In OnClose it updates a
 * low-quantity failure and sends both monitors the same call, and its two lamps read those
 * monitors through getters bound to the instance.
 */
using System;

namespace ZenreVio
{
    class HydraulicPumpFailure : _dR1rB2LxQcteVcEBzWzjFs1R4aF
    {
        private Aircraft aircraft;

        private int engineIndex;

        /// <summary>
        /// A y of 0 picks entity ids 223/225 and mode entry 5, and any other value picks 224/226
        /// and entry 4, the reverse of the electric pump's entries.
        /// </summary>
        public HydraulicPumpFailure(string v, Element w, Aircraft x, int y)
            : base(v, (ObdeTro.GlobalEntityEnum)(y == 0 ? 223 : 224),
            (ObdeTro.GlobalEntityEnum)(y == 0 ? 225 : 226), w,
            y, x.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn[y == 0 ? 5 : 4])
        {
            aircraft = x;
            engineIndex = y;

            NotifyAnnotation(new NetworkElement(v, null,
                   new ActivityScope(new short[] { 29 }),
                   "Pump has failed and will not produce any output.",
                   "Hydraulic pump", y == 0 ? "Eng 1" : "Eng 2", new _Mkk7qW1C9pAqec5fG52v2G6ituc[0]));
        }
        double EngineDrivenPressure
        {
            get
            {
                double result = 0.0;
                // This is a linear map. An input of 1 gives 3000 × 0.0591331 × 0.95 − 25.1332 ≈
                // 143.4, and an input of 0 gives −25.1332, so low inputs come out negative.
                result = (double)aircraft._ZzE7aouiAHLHTElWinAl2mYXp7v41KA()._gGQX7Fnd3xxw4qx3R995AQ4LBpx(0, engineIndex) * 3000f * 0.0591331f * 0.95f - 25.1332f;
                return result;
            }
        }
        protected override double GetPressure()
        {
            return _eTMegntXaHmR92OUH2vCnpLvbSR() ? _nnv4NdLJEgmLvByO81gIKELgIL6b : _EYFEwd67c2LEtIroW9Obso8WJcN();
        }

        static double NominalPressure = 3000.0;

        static double PressureRate = 37.5;

        static _jXaEhP4msteEA8ZatgTA4sOsXBJ PressureCurve = new _jXaEhP4msteEA8ZatgTA4sOsXBJ(new double[] { 0.0, 0.0, 2000.0, 3000.0 });
    }
    class StandbyHydraulicPump : PressureSourceBase
    {
        private Aircraft aircraft;

        private Element linkedElementA;

        private Element linkedElementB;

        private MultiStateSwitch pumpMonitor;

        private MultiStateSwitch lowQuantityMonitor;

        private MultiStateSwitch lowPressureMonitor;

        private NetworkElement lowQuantityFailure;

        private bool isLatched;

        /// <summary>
        /// w, y and z are all removed from the child list, but only y and z are kept in fields.
        /// Only the low-quantity annotation is stored. The lamps are not kept either: both use mode
        /// entry 3, and their getters read the monitors passed as ac and ad.
        /// </summary>
        public StandbyHydraulicPump(string v, Element w, Aircraft x, Element y, Element z, Element aa, MultiStateSwitch ab, MultiStateSwitch ac, MultiStateSwitch ad)
            : base(v, aa)
        {
            aircraft = x;
            linkedElementA = y;
            linkedElementB = z;
            lowQuantityMonitor = ac;
            lowPressureMonitor = ad;
            pumpMonitor = ab;
            RemoveChild(w);
            RemoveChild(y);
            RemoveChild(z);
            NotifyAnnotation(new NetworkElement(v, null,
                   new ActivityScope(new short[] { 29 }),
                   "Standby pump failure. The pump will not provide any pressure.",
                   "Standby pump", "Standby pump", new _Mkk7qW1C9pAqec5fG52v2G6ituc[0]));
            NotifyAnnotation(lowQuantityFailure = new NetworkElement("Standby hyd low quantity", null,
                   new ActivityScope(new short[] { 29 }),
                   "Standby hydraulic fluid level is too low. Standby pump will not provide pressure.",
                   "Low quantity", "Hydraulic standby", new _Mkk7qW1C9pAqec5fG52v2G6ituc[0]));
            new IndicatorLamp("Hyd standby low quantity", "LOW QUANTITY", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT), ElementCategory._7y38mVcCojhEn89asZEVEDytv3G,
                   x.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn[3], new IndicatorLamp.IndicatorStateGetter(GetLowQuantityIndicatorState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));
            new IndicatorLamp("Hyd standby low pressure", "LOW PRESSURE", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS), ElementCategory._7y38mVcCojhEn89asZEVEDytv3G,
                   x.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn[3], new IndicatorLamp.IndicatorStateGetter(GetLowPressureIndicatorState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));
        }

        protected override double GetPressure()
        {
            double f = lowQuantityMonitor._guMOp34FlS3z7p2E8QtkpM63lxZuoPtAV1KzdtUzG59Ygqe3();
            double f2 = lowPressureMonitor._guMOp34FlS3z7p2E8QtkpM63lxZuoPtAV1KzdtUzG59Ygqe3();
            // The lower reading wins, so 2800 and 1200 give 1200.
            f = Math.Min(f, f2);
            return f;
        }

        protected override bool IsPressureLow()
        {
            // Pressure is low when either monitor's flag is false; both must be true to report
            // normal pressure.
            return !lowQuantityMonitor._ctxcGZImPf0cQCOBgIS6seSqIUi || !lowPressureMonitor._x3TJrWcs8Yd93ZOY27toyosZFnkm;
        }
        public override void OnUpdate()
        {
            if (_l7Py65ET7PcnZVwYcKJSm9bRV65._f9hLcCNHlIiYJYHHEbpfBJbOE9B._dwhCafZhIRcONF09CaK7nv3fb6p)
                _naX5SuPEptEpb969AVFcEdWCdGJ = GetPressure();
            else
                _naX5SuPEptEpb969AVFcEdWCdGJ = 0.0;
            // This runs after the inherited value is set, so it sees this pass's pressure, or 0
            // when the flag is clear.
            _UH7Vph4aCsz7okFUiTOJfq6bb9B();
        }
        public override void OnClose()
        {
            // Below 1500 the failure is set to the monitor's flag; at 1500 or above it is left as
            // it was, not cleared.
            if (lowQuantityMonitor._guMOp34FlS3z7p2E8QtkpM63lxZuoPtAV1KzdtUzG59Ygqe3() < 1500.0)
                lowQuantityFailure.SetActive(lowQuantityMonitor._c0blI8Wi7PJ2DMWsGT2dY1kByUg);
            // Both monitors always receive the same call, and this check chooses which one.
            if (_uyTJaq4mYE3fu14sBRQVzR316hl())
            {
                lowQuantityMonitor._DjxBncWl7Yo6hVKEpwNAn1lrGTd();
                lowPressureMonitor._DjxBncWl7Yo6hVKEpwNAn1lrGTd();
            }
            else
            {
                lowQuantityMonitor._huXL7hUnOsi2AQD6KTsMKpywusc();
                lowPressureMonitor._huXL7hUnOsi2AQD6KTsMKpywusc();
            }
        }
        CyvoTor.IndicatorState GetLowQuantityIndicatorState()
        {
            // While the monitor's flag is set, the channel is 1 and brightness is the value over
            // 100, so 75 gives 0.75. Otherwise both are 0. The first argument comes from the value
            // truncated to int.
            return new CyvoTor.IndicatorState(ElementCategory._6S1dWy7fOZYGe2QTZgGiNvKYKOsU((int)lowQuantityMonitor._IPR7AwLyAbwSktYPqKK0CCrwvYh()), lowQuantityMonitor._x3TJrWcs8Yd93ZOY27toyosZFnkm ? 1 : 0, lowQuantityMonitor._x3TJrWcs8Yd93ZOY27toyosZFnkm ? lowQuantityMonitor._IPR7AwLyAbwSktYPqKK0CCrwvYh() / 100.0 : 0);
        }
        CyvoTor.IndicatorState GetLowPressureIndicatorState()
        {
            // This uses the same mapping as the low-quantity lamp, applied to the pressure
            // monitor.
            return new CyvoTor.IndicatorState(ElementCategory._6S1dWy7fOZYGe2QTZgGiNvKYKOsU((int)lowPressureMonitor._IPR7AwLyAbwSktYPqKK0CCrwvYh()), lowPressureMonitor._x3TJrWcs8Yd93ZOY27toyosZFnkm ? 1 : 0, lowPressureMonitor._x3TJrWcs8Yd93ZOY27toyosZFnkm ? lowPressureMonitor._IPR7AwLyAbwSktYPqKK0CCrwvYh() / 100.0 : 0);
        }
    }
}
