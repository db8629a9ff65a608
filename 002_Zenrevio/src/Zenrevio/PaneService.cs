/*
 * Models one duct's leak failure and its temperature, and lights a FAULT indicator when the duct
 * overheats. The failure switches a consumer connected to the duct on or off, and processState
 * moves the temperature at rates scaled by elapsed.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;


namespace ZenreVio
{
    class PaneService : Element
    {
        private Indicator wingBodyOverheatIndicators;
        private PathTree aircraft;
        private Switch overheatTestSwitch;
        private Element airduct;

        [DebugItem]
        private double temp = 0;

        private Consumer leak;
        public PaneService(int index, PathTree pathTree, Switch tempTestSwitch, Element duct) : base(string.Format("duct-Z0{0:00}", index))
        {
            aircraft = pathTree;
            overheatTestSwitch = tempTestSwitch;
            airduct = duct;
            leak = new Consumer("duct" + index, 30);
            var connection = leak.connect(duct);

            leak.switchOff();
            // Index 1 selects the first identifier and the left overheat entity; any other index
            // gets the second identifier and the right one.
            var ductId = index == 1 ? "A20A191F2B" : "A20A191F2C";
            addFailure(new Failure(string.Format("cond.ovht.ductleak{0:00}", index), null, new ATA(36), "Duct leakage", "duct" + index, ductId, (FailGroupEnum)1));


            processDemand_dependsOn(duct);

            wingBodyOverheatIndicators = new Indicator(string.Format("cond.ovht.leak{0:00}", index), "FAULT", GlobalEntityId.fromEnum(index == 1 ? GlobalEntityEnum.COND_L_OVERHEAT : GlobalEntityEnum.COND_R_OVERHEAT)
                , Domain.Pneumatic, GetOverheatState, TemplateStack.SearchDomain(warningGroupEnum.AIR_COND));
        }
        
        /// <summary>
        /// Branches are checked in order. The test switch heats by 20 per unit of elapsed up to 70;
        /// otherwise a failed duct with supply heats by 10 up to 150; otherwise the temperature
        /// drifts by 10 toward aircraft.InsertDisk. During a test above 70, the later branches
        /// apply.
        /// </summary>
        public override void processState()
        {
            leak.set(failed);
            //temp control
            if (overheatTestSwitch.getState() == 1 && temp < 70)
            {
                temp = temp + 20 * elapsed;
            }else if (failed && temp < 150 && airduct.supply > 0)
            {
                temp = temp + 10 * elapsed;
            }else if (temp > aircraft.InsertDisk)
            {
                temp = temp - 10 * elapsed;
            }else if (temp < aircraft.InsertDisk)
            {
                temp = temp + 10 * elapsed;
            }
        }
        /// <summary>
        /// Bright above 60, so a test that reaches 70 lights it and a return to 60 clears it.
        /// </summary>
        private IndicatorState GetOverheatState()
        {
            return temp <= 60 ? IndicatorState.OFF : IndicatorState.BRIGHT;
        }
    }
}
