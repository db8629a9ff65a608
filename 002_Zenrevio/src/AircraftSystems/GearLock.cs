/*
 * Models one uplock or downlock on one gear leg as two failure items. Only one of them counts for
 * this lock: an uplock uses the lock failure and a downlock uses the unlock failure. That choice
 * drives IsFaulted, UpdateLock and ClearFault, while ClearFaults resets both items.
 */
namespace AircraftSystems
{
    partial class GearLock
    {
        private readonly FailureItem unlockFailure;

        private readonly FailureItem lockFailure;

        private bool isUplock;

        private bool locked;

        internal bool IsFaulted
        {
            get
            {
                return this.isUplock ? this.lockFailure.IsTriggered() : this.unlockFailure.IsTriggered();
            }
        }

        internal bool IsLockedState
        {
            get
            {
                return this.locked;
            }
            private set
            {
                this.locked = value;
            }
        }

        internal GearLock(int index, bool uplock)
        {
            this.isUplock = uplock;
            // Index 1 maps to "right", 0 to "nose", and any other value to "left". For example,
            // index 2 with uplock false gives the name "Left Downlock".
            string side = (index == 1) ? "right" : ((index == 0) ? "nose" : "left");
            string name = TextUtil.Capitalize(side) + (uplock ? " Uplock" : " Downlock");
            string category = "Gear: " + TextUtil.Capitalize(side) + (uplock ? " Uplock" : " Downlock");
            // Both failures share the same fault code and category and differ only in their text.
            // Each gets a one-element condition array.
            this.lockFailure = new FailureItem(name + " fails to lock", null, new FaultCode(new short[]
            {
                32,
                30
            }), name + " does not lock", category, "Fails to lock", new FailureCondition[1]);
            this.unlockFailure = new FailureItem(name + " fails to unlock", null, new FaultCode(new short[]
            {
                32,
                30
            }), name + " does not unlock", category, "Fails to unlock", new FailureCondition[1]);
            // Only the lock failure's Triggered event is subscribed.
            this.lockFailure.Triggered += this.OnLockFailureTriggered;
        }

        internal void UpdateLock(bool force = false)
        {
            FailureItem failure = this.isUplock ? this.lockFailure : this.unlockFailure;
            failure.UpdateLock(force);
        }

        internal void ClearFault()
        {
            // Unlike ClearFaults, this clears only the failure selected by isUplock.
            FailureItem failure = this.isUplock ? this.lockFailure : this.unlockFailure;
            failure.ClearFault();
        }

        internal void ClearFaults()
        {
            this.lockFailure.Reset();
            this.unlockFailure.Reset();
        }

        internal void OnLockChanged()
        {
        }
    }
}
