/*
 * Derives two pressures each tick from the settings of fltCtrlA and fltCtrlB, each one reading
 * zero, the pressure of c, or the pressure of a or b respectively. processState first passes a
 * flag built from the previous tick's pressures to aircraft.SplitBuilder and only then refreshes
 * them, so that call lags one tick behind the switches. Three indicators read the same pressures:
 * one for each pressure below 10, and one for a difference above 2000.
 */
using CyvoTor;
using BeldaLor;
using System;

namespace ZenreVio
{
    // Token: 0x02000145 RID: 325
    internal sealed class VectorLoader : Element
    {
        // Token: 0x06000B7F RID: 2943 RVA: 0x00082F40 File Offset: 0x00081140
        public VectorLoader(PathTree parentVersion, Element propStoreLength, Element keywordsMap, Element dataAvailable, ISwitch activePath, ISwitch managerLength) : base("HYD Flt Cont (InputLogic)")
        {
            this.aircraft = parentVersion;
            this.a = propStoreLength;
            this.b = keywordsMap;
            this.c = dataAvailable;
            this.fltCtrlA = activePath;
            this.fltCtrlB = managerLength;
            // a, b and c are passed to base.processDemand_dependsOn as well as being stored, since
            // processState reads their pressure and activity.
            base.processDemand_dependsOn(propStoreLength);
            base.processDemand_dependsOn(keywordsMap);
            base.processDemand_dependsOn(dataAvailable);
            new Indicator("FLAP_AVAIL", "HYD_100_ABREVIATION", (GlobalEntityId)212, Domain.Hydraulic, parentVersion.electrical.masterDimSectors[3], new Indicator.calculateState(this.DisableNode), (IndicatorWarningGroup)TemplateStack.SearchDomain(warningGroupEnum.FLT_CONT));
            new Indicator("SPEEDBRAKE_ARM", "HYD_100_ABREVIATION", (GlobalEntityId)213, Domain.Hydraulic, parentVersion.electrical.masterDimSectors[3], new Indicator.calculateState(this.OpenActivity), (IndicatorWarningGroup)TemplateStack.SearchDomain(warningGroupEnum.FLT_CONT));
            new Indicator("FLAP_SPEEDBRAKE_MISM", "FLAP_SPEEDBRAKE_MISM_DESCR", (GlobalEntityId)229, Domain.Hydraulic, parentVersion.electrical.masterDimSectors[3], new Indicator.calculateState(this.NavigateBuilder), (IndicatorWarningGroup)TemplateStack.SearchDomain(warningGroupEnum.FLT_CONT));
        }
        
        // Token: 0x06000B80 RID: 2944 RVA: 0x00083098 File Offset: 0x00081298
        public override void processState()
        {
            this.prevHydA = this.a.isActive();
            this.prevHydB = this.b.isActive();
            // With both switches at 0 the flag is false whatever the pressure; otherwise it is
            // true when either stored pressure is above zero.
            if (this.fltCtrlA.getState() == 0 && this.fltCtrlB.getState() == 0)
            {
                this.aircraft.SplitBuilder(false);
            }
            else
            {
                this.aircraft.SplitBuilder(this.fltCtrlAPressure > 0.0 || this.fltCtrlBPressure > 0.0);
            }
            // State 1 takes the pressure of c and state 2 that of a; any other state leaves the
            // stored value unchanged.
            switch (this.fltCtrlA.getState())
            {
                case 0:
                    this.fltCtrlAPressure = 0.0;
                    break;
                case 1:
                    this.fltCtrlAPressure = this.c.pressure;
                    break;
                case 2:
                    this.fltCtrlAPressure = this.a.pressure;
                    break;
            }
            switch (this.fltCtrlB.getState())
            {
                // The B side mirrors the A side with b as its own source; returning from each case
                // ends processState.
                case 0:
                    this.fltCtrlBPressure = 0.0;
                    return;
                case 1:
                    this.fltCtrlBPressure = this.c.pressure;
                    return;
                case 2:
                    this.fltCtrlBPressure = this.b.pressure;
                    return;
                default:
                    return;
            }
        }
        
        private IndicatorState DisableNode()
        {
            // Below 10 the A pressure lights the indicator created with the FLAP_AVAIL key.
            if (this.fltCtrlAPressure < 10.0)
            {
                return IndicatorState.BRIGHT;
            }
            return IndicatorState.OFF;
        }
        
        private IndicatorState OpenActivity()
        {
            // The same test on the B pressure drives the indicator created with the SPEEDBRAKE_ARM
            // key.
            if (this.fltCtrlBPressure < 10.0)
            {
                return IndicatorState.BRIGHT;
            }
            return IndicatorState.OFF;
        }
        
        private IndicatorState NavigateBuilder()
        {
            // Lights when the two pressures differ by more than 2000; for example, 3000 against
            // 500 gives 2500.
            if (Math.Abs(this.fltCtrlAPressure - this.fltCtrlBPressure) > 2000.0)
            {
                return IndicatorState.BRIGHT;
            }
            return IndicatorState.OFF;
        }
        
        private Element a;
        
        private Element b;
        
        private Element c;
        
        private ISwitch fltCtrlA;
        
        private ISwitch fltCtrlB;
        
        private PathTree aircraft;
        
        internal bool prevHydA;
        
        internal bool prevHydB;
        
        private double fltCtrlAPressure;
        
        private double fltCtrlBPressure;
    }
}
