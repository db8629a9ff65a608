using System.Linq;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// Heat model for one engine or the APU; fire and overheat come from a 0..100 heat value.
    /// </summary>
    internal sealed class OptionsDictionary : CyvoTor.Element
    {
        private bool faultTest; // True if a malfunction (fault) has been requested
        private bool fireTest; // True if a fire has been requested
        private bool isAPU; // true for the APU "engines"
        private readonly CyvoTor.Failure[] loopFailure; // the fire detection loop failures
        private readonly CyvoTor.ISwitch ovtDetSwitch; // the detectors switch
        [CyvoTor.DebugItem]
        private double heatPercentage = 0.0d; // temperature 0..100
		
		private readonly CyvoTor.Failure fire; // the fire failure (both the APU & engines)
		private readonly CyvoTor.Failure overheat; // the overheat failure (both the APU & engines)
		private readonly PathTree aircraft;

        /// <summary>
        /// is there a malfunction?
        /// </summary>
        [CyvoTor.DebugItem]
        public bool hasFault
        {
            get
            {
                // A fault test forces a fault, which suppresses both fire and overheat below.
                if (faultTest)
                    return true;
                // The APU has one loop, so the selector is ignored.
                if (isAPU)
                    return loopFailure[0].failed;
                int whichLoop = ovtDetSwitch.getState();
                if (whichLoop == 0)
                    return loopFailure.All(alf => alf.failed);
                else
                    return loopFailure[whichLoop - 1].failed;
            }
        }
        /// <summary>
        /// is there a fire?
        /// </summary>
        [CyvoTor.DebugItem]
        public bool hasFire { get { return aircraft.fire.mainPower ? (hasFault ? false : heatPercentage >= 70.0) : false; } }
        /// <summary>
        /// is there an overheat?
        /// </summary>
        [CyvoTor.DebugItem]
        public bool hasOverheat { get { return aircraft.fire.mainPower ? (hasFault ? false : heatPercentage >= 50.0) : false; } }

        /// <summary>
        /// set the malfunction and/or fire status
        /// </summary>
        /// <param name="faultTest">is there a malfunction?</param>
        /// <param name="fireTest">is there a fire?</param>
        public void EnableNode(bool faultTest, bool fireTest)
        {
            this.faultTest = faultTest;
            this.fireTest = fireTest;
        }
        /// <summary>
        /// evaluate the temperature that leads to a fire or overheat
        /// </summary>
        public override void processState()
        {
            // Fire heats at 30 per second up to 100, e.g. from 0 to 70 in about 2.3 seconds.
            if (this.fire.failed) {
                this.heatPercentage += 30.0d * CyvoTor.Element.elapsed;
                if (this.heatPercentage > 100.0d)
                    this.heatPercentage = 100.0d;
            } else if (this.overheat.failed) {
                    // Overheat heats at the same rate but stops at 65, which is above the overheat
                    // level of 50 and below the fire level of 70.
                    this.heatPercentage += 30.0d * CyvoTor.Element.elapsed;
                    if (this.heatPercentage > 65.0d)
                        this.heatPercentage = 65.0d;
                } else { // sufficiently cool
                    // Cooling is 2 per second, so from 100 it takes 15 seconds to drop below 70.
                    this.heatPercentage -= 2.0d * CyvoTor.Element.elapsed;
                    if (this.heatPercentage <= 0.0d)
                        this.heatPercentage = 0.0d;
                }
        }
        private bool FireDetected()
        {
            // A fire test shows fire even when a fault suppresses hasFire.
            return fireTest ? true : hasFire;
        }
    }
}
