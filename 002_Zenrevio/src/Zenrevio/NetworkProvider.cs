/*
 * Models a standby source that gives a fixed 300 whenever its demand conditions hold and it has
 * not failed. processState smooths curentPressure in the base class before updating on, so the
 * smoothed value lags demand by a tick. processSupply passes that smoothed value to the target.
 * One of its two failures drives a low-quantity light, and demand plus smoothed pressure drive a
 * low-pressure light.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class NetworkProvider : ImageInfo
    {
        private PathTree aircraft;
        private Element hyda;
        private Element hydb;
        private ISwitch alternateFlaps;
        private ISwitch FltCtrlA;
        private ISwitch FltCtrlB;
        private Failure lowQuantity;
        private bool on;

        public NetworkProvider(string name, Element powerSource, PathTree airplane, Element systemA, Element systemB, Element target, ISwitch alternateFlapsSwitch, ISwitch fltCtrlASwitch, ISwitch fltCtrlBSwitch) : base(name, target)
        {
            aircraft = airplane;
            hyda = systemA;
            hydb = systemB;
            FltCtrlA = fltCtrlASwitch;
            FltCtrlB = fltCtrlBSwitch;
            alternateFlaps = alternateFlapsSwitch;
            // The power source is only registered as a demand dependency; nothing else here reads
            // it.
            processDemand_dependsOn(powerSource);
            processDemand_dependsOn(systemA);
            processDemand_dependsOn(systemB);
            short[] ataChapter = StreamType.DisableDisk(1);
            ataChapter[0] = 29;
            addFailure(new Failure(name, null, new ATA(ataChapter), NetworkConverter.AttachTemplate(108177), NetworkConverter.AttachTemplate(108300), NetworkConverter.AttachTemplate(108300)));
            short[] lowQuantityChapter = StreamType.DisableDisk(1);
            lowQuantityChapter[0] = 29;
            addFailure(lowQuantity = new Failure(NetworkConverter.AttachTemplate(108325), null, new ATA(lowQuantityChapter), NetworkConverter.AttachTemplate(108374), NetworkConverter.AttachTemplate(108538), NetworkConverter.AttachTemplate(108563)));
            new Indicator(NetworkConverter.AttachTemplate(108598), NetworkConverter.AttachTemplate(108647), StubDesigner.DisableDisk(GlobalEntityEnum.cabin61), Domain.Hydraulic, airplane.electrical.masterDimSectors[3], new Indicator.calculateState(LowQuantityState), TemplateStack.SearchDomain(warningGroupEnum.FLT_CONT));
            new Indicator(NetworkConverter.AttachTemplate(108672), NetworkConverter.AttachTemplate(100997), StubDesigner.DisableDisk(GlobalEntityEnum.cabin62), Domain.Hydraulic, airplane.electrical.masterDimSectors[3], new Indicator.calculateState(LowPressureState), TemplateStack.SearchDomain(warningGroupEnum.FLT_CONT));
        }

        protected override double CloseView()
        {
            int pressure;
            if (!on || failed)
            {
                pressure = 0;
            }
            else
            {
                pressure = 300;
            }
            return pressure;
        }

        /// <summary>
        /// Demand holds when the alternate flaps switch or either flight-control switch is at 1. It
        /// also holds when system A or B is inactive and the aircraft is airborne with
        /// OrderServer() false, or on the ground above 60 airspeed. Example: hydb lost on the
        /// ground at 40 gives false.
        /// </summary>
        protected override bool ProcessDirectory()
        {
            if (alternateFlaps.getState() == 1)
            {
                return true;
            }
            if (FltCtrlA.getState() == 1 || FltCtrlB.getState() == 1)
            {
                return true;
            }
            if (!hyda.isActive() || !hydb.isActive())
            {
                if (!aircraft.onGround)
                {
                    if (!aircraft.OrderServer())
                    {
                        return true;
                    }
                }
                else if (aircraft.airspeed > 60.0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passes the smoothed value rather than CloseView, so at full output the target sees 150
        /// on the first tick.
        /// </summary>
        public override void processSupply()
        {
            el.incSupply(curentPressure);
        }

        public override void processState()
        {
            base.processState();
            on = ProcessDirectory();
        }

        private IndicatorState LowQuantityState()
        {
            if (!lowQuantity.failed)
            {
                return IndicatorState.OFF;
            }
            return IndicatorState.BRIGHT;
        }

        private IndicatorState LowPressureState()
        {
            // On the tick where on first turns true, curentPressure is still 0, so the light is
            // bright while demanded; a tick later it reaches 150 and goes off.
            if (!ProcessDirectory() || !(curentPressure < 100.0))
            {
                return IndicatorState.OFF;
            }
            return IndicatorState.BRIGHT;
        }
    }
}
