/*
 * Builds one engine's fire detection unit from two ComponentAttribute detector loops, a
 * three-position loop selector switch, a latching test button and three indicators, and combines
 * the loops' fault and fire outputs according to the selector. Both loops get detectorFailure as
 * their virtual failure, so failing it makes both loops report detection while the aircraft's fire
 * main power is on and the loop itself has not failed. InsertNode arms triggeredFailure only while
 * the button is latched and nothing is pending. SortDeployment turns true after a delay, and the
 * failure's onReset callback clears the pending flag so the next trigger can arm.
 */
using System;
using System.Linq;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class DirectorySet
    {
        private readonly CyvoTor.Failure detectorFailure;
        /// <summary>
        /// Latch state of the test button, written only by OnLatchChange; it gates InsertNode and
        /// drives the lamp in LatchIndicatorState.
        /// </summary>
        internal bool propStoreLength;
        /// <summary>
        /// True from the moment InsertNode arms triggeredFailure until that failure is reset; while
        /// true, InsertNode does nothing and the yellow lamp ignores activation.
        /// </summary>
        internal bool keywordsMap;
        internal DirectorySet dataAvailable;

        private readonly ComponentAttribute[] loops;

        /// <summary>
        /// State 0 combines both loops, 1 selects loops[0] and 2 selects loops[1]; any other state
        /// makes ToggleProject and GenerateStream false.
        /// </summary>
        private readonly CyvoTor.Switch loopSelector;

        private bool activated;

        /// <summary>
        /// Stays DateTime.MinValue until InsertNode first runs; SortDeployment reads it only while
        /// keywordsMap is set.
        /// </summary>
        private DateTime triggerTime = DateTime.MinValue;
        private readonly CyvoTor.Failure triggeredFailure = null;
        private readonly CyvoTor.Element powerSource;

        internal DirectorySet(PathTree aircraft, bool first, CyvoTor.Element power, CyvoTor.ISwitch selector)
        {
            string via = first ? NetworkConverter.AttachTemplate(90278) : NetworkConverter.AttachTemplate(90271);
            // Each indicator and button id depends on whether this is the first engine.
            GlobalEntityEnum testEnum = (GlobalEntityEnum)(first ? 299 : 300);
            GlobalEntityEnum faultEnum = (GlobalEntityEnum)(first ? 509 : 510);
            GlobalEntityEnum fireEnum = (GlobalEntityEnum)(first ? 302 : 301);
            GlobalEntityEnum overheatEnum = (GlobalEntityEnum)(first ? 307 : 308);
            GlobalEntityEnum dataEnum = (GlobalEntityEnum)(first ? 303 : 304);
            GlobalEntityEnum alertEnum = (GlobalEntityEnum)(first ? 309 : 310);
			this.loopSelector = new CyvoTor.Switch(
                WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(90285), via, NetworkConverter.AttachTemplate(90308)),
                StubDesigner.DisableDisk(dataEnum), BeldaLor.Domain.Fire,
                    new string[] { NetworkConverter.AttachTemplate(90327), NetworkConverter.AttachTemplate(68910), NetworkConverter.AttachTemplate(36842) });
            powerSource = power;
            new CyvoTor.Latchbutton(
                ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(90336), via),
                StubDesigner.DisableDisk(testEnum), StubDesigner.DisableDisk(faultEnum),
                BeldaLor.Domain.Fire, this.OnLatchChange);
            new CyvoTor.Indicator(
                ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(90367), via),
                StubDesigner.DisableDisk(fireEnum), BeldaLor.Domain.Fire, this.LatchIndicatorState);
            // The lambda reads the constructor's selector on every evaluation, so the lamp is
            // bright while activated with nothing pending, or whenever that selector is in state
            // 1, whatever else is set.
            new CyvoTor.Indicator(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(90402), via),
                StubDesigner.DisableDisk(alertEnum), BeldaLor.Domain.Fire, () => ((this.activated && !keywordsMap) || selector.getState() == 1) ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF, BeldaLor.IndicatorColor.YELLOW);
            new CyvoTor.Indicator(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(90445), via),
                StubDesigner.DisableDisk(overheatEnum), BeldaLor.Domain.Fire, this.DetectIndicatorState);

            this.detectorFailure = new CyvoTor.Failure(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(90285), via),
                null, new CyvoTor.ATA(new short[] { 26 }), WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(90488), via, NetworkConverter.AttachTemplate(90517)), NetworkConverter.AttachTemplate(90592), via);
            this.triggeredFailure = new CyvoTor.Failure(WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(90285), via, NetworkConverter.AttachTemplate(90613)), CyvoTor.FailDomainEnum.FWS);
            // Without this handler keywordsMap would stay true after the first trigger and
            // InsertNode could never arm again.
            this.triggeredFailure.onReset += this.OnFailureReset;

            this.loops = new ComponentAttribute[] {
                new ComponentAttribute(aircraft, first, NetworkConverter.AttachTemplate(68910), this.detectorFailure),
                new ComponentAttribute(aircraft, first, NetworkConverter.AttachTemplate(36842), this.detectorFailure)
            };
        }
		

        /// <summary>
        /// Must be called to pass activation to both loops, because ComponentAttribute reports
        /// detection from its own active flag, not from this class.
        /// </summary>
        internal void CheckActivator(bool active)
        {
            this.activated = active;
            this.loops[0].FindSelection(active);
            this.loops[1].FindSelection(active);
        }

        internal void InsertNode()
        {
            if (!propStoreLength || keywordsMap)
                return;
            // The delay is 20 seconds plus the value returned by PathTree.parentVersion.Next(5).
            triggerTime = DateTime.Now.AddSeconds(PathTree.parentVersion.Next(5) + 20);
            CyvoTor.ArmedFailure af = triggeredFailure.softwareTrigger();
            keywordsMap = true;
            detectorFailure.reset();
        }
        /// <summary>
        /// Example: if InsertNode runs at time t and Next(5) returns 3, this stays false until t
        /// plus 23 s and then stays true until OnFailureReset clears keywordsMap.
        /// </summary>
        internal bool SortDeployment { get { return keywordsMap ? DateTime.Now.CompareTo(triggerTime) > 0 : false; } }

        /// <summary>
        /// Reports a loop fault; in state 0 a single failed loop counts only while activated,
        /// otherwise both loops must have failed.
        /// </summary>
        internal bool ToggleProject
        {
            get
            {
                switch (loopSelector.getState())
                {
                    case 0:
                        if (activated)
                            return loops.Any(af => af.CloseDisk);
                        else
                            return loops.All(af => af.CloseDisk);
                    case 1: return loops[0].CloseDisk;
                    case 2: return loops[1].CloseDisk;
                }
                return false;
            }
        }

        /// <summary>
        /// Reports fire detection; this is false while powerSource is inactive, and in state 0 both
        /// loops must detect at once.
        /// </summary>
        internal bool GenerateStream
        {			
            get
            {
                if (!powerSource.isActive()) // unpowered
					return false;
				switch (loopSelector.getState()) {
					case 0: return loops.All(af => af.BatchBuildStub);
					case 1: return loops[0].BatchBuildStub;
					case 2: return loops[1].BatchBuildStub;
				}
                return false;
            }
        }
        private void OnLatchChange(bool latched)
        {
            this.propStoreLength = latched;
        }
        private CyvoTor.IndicatorState LatchIndicatorState()
        {
            return propStoreLength ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
        }
        private CyvoTor.IndicatorState DetectIndicatorState()
        {
            return GenerateStream ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
        }

        /// <summary>
        /// Runs through triggeredFailure.onReset and reopens InsertNode for a new trigger.
        /// </summary>
        private void OnFailureReset()
        {
            keywordsMap = false;
        }
    }
}
