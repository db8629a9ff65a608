using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// encapsulates a loop of detectors (there are two loops per engine)
    /// </summary>
    internal sealed class ComponentAttribute
    {
        // the two malfunctions that can affect this loop
        private readonly CyvoTor.Failure loopFailure;
        /// <summary>
        /// Shared with the other loop of the same engine; a failure here makes this loop detect
        /// even when it is not active.
        /// </summary>
        private readonly CyvoTor.Failure virtualFailure;
        private readonly PathTree aircraft;
        private bool active;
        /// <summary>
        /// construct a detector loop 
        /// </summary>
        /// <param name="aircraft">simulated aircraft</param>
        /// <param name="first">engine1 or 2</param>
        /// <param name="loopName">A or B</param>
        /// <param name="virtualFailure">virtual only</param>
        public ComponentAttribute(PathTree aircraft, bool first, string loopName, CyvoTor.Failure virtualFailure)
        {
            this.aircraft = aircraft;
            this.virtualFailure = virtualFailure;
            string via = first ? NetworkConverter.AttachTemplate(90278) : NetworkConverter.AttachTemplate(90271);
            // The failure name combines the common prefix, the engine and the loop name, so each
            // loop on each engine gets its own failure.
            string domain = SelectionQueue.DisableDisk(NetworkConverter.AttachTemplate(90285), via, NetworkConverter.AttachTemplate(90650), loopName);
            this.loopFailure = new CyvoTor.Failure(domain, null, new CyvoTor.ATA(new short[] { 26, 16 }),
                ComponentInfo.DisableDisk(domain, NetworkConverter.AttachTemplate(90683)), NetworkConverter.AttachTemplate(90819), WindowFactory.DisableDisk(via, NetworkConverter.AttachTemplate(7751), loopName), MenuItemLayout.DisableDisk(1));
        }
        /// <summary>
        /// has this loop failed?
        /// </summary>
        internal bool CloseDisk { get { return this.loopFailure.failed; } }
        /// <summary>
        /// do the detectors in this loop detect fire?
        /// </summary>
        internal bool BatchBuildStub { get { return !CloseDisk && (virtualFailure.failed || active) ? aircraft.fire.mainPower : false; } }
        /// <summary>
        /// activate or deactivate the loop
        /// </summary>
        /// <param name="active"></param>
        internal void FindSelection(bool active)
        {
            this.active = active;
        }
    }
}
