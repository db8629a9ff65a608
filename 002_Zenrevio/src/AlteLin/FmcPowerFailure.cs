/*
 * Models one side's FMC failure as a scheduled activity over a single element, labelled "FMC L" or
 * "FMC R". Only when the internal power failure flag is set does the constructor build a network
 * element, tagged ATA 34 and the side letter. It then wires that element's Triggered and Updated
 * events to OnFailureTriggered and OnRecordCompleted and passes it to NotifyAnnotation.
 */
namespace AlteLin {
    internal partial class FmcPowerFailure : ScheduledActivity {
        public System.Action OnReset;
        private readonly NavigationPanel navigationPanel;
        private bool failureActive;
        private bool isLeft;
        internal FmcPowerFailure(
        bool isLeft,
        NavigationPanel navigationPanel,
        Element element
        ) : base(new Element[] { element }, "FMC " + (isLeft ? "L" : "R"), null, null, 20, null, 2f) {
            Speed = 10.0;
            this.navigationPanel = navigationPanel;
            // Rebuilt with the same rule as the base label, so the title and description match it.
            string name = "FMC " + (isLeft ? "L" : "R");
            this.isLeft = isLeft;
            string title = name + (AircraftOptions.FeatureFlags.InternalPowerFailure ? " internal power failure" : "");
            string description = name + (AircraftOptions.FeatureFlags.InternalPowerFailure ? " has an internal power failure and it is unavailable" : " failed");
            // With the flag off, the constructor ends here and no failure element is created or
            // subscribed.
            if (!AircraftOptions.FeatureFlags.InternalPowerFailure)
                return;
            NetworkElement failure = new NetworkElement(title, null, new CyvoTor.ATA(34), description, "FMC", isLeft ? "L" : "R");
            failure.Triggered += new NetworkElement.ElementChangedHandler(OnFailureTriggered);
            failure.Updated += new NetworkElement.ElementChangedHandler(OnRecordCompleted);
            NotifyAnnotation(failure);
        }
        /// <summary>
        /// These three read-only properties pass on base state: IsVisible, IsComplete and
        /// HasPowerLoss.
        /// </summary>
        [DisplayTextAttribute]
        public bool IsFailed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return IsVisible; }
        }
        [DisplayTextAttribute]
        public bool IsAvailable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return IsComplete; }
        }
        [DisplayTextAttribute]
        public bool IsPowerLost {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return HasPowerLoss; }
        }
    }
}
