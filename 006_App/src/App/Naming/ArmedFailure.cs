/*
 * Represents an armed group of failures and reports its life cycle through events. Every public
 * Arm overload ends in the array overload, which hands the whole list to the first failure's
 * extraInfo to build the instance. The constructor starts the instance armed. Trigger clears the
 * armed flag and then raises Triggered, and Fired is one static event shared by all instances.
 */
namespace App.Naming
{
    using System;
    using GalveVio;
    
    internal class ArmedFailure
    {
        private SdkConnection manager;

        internal int failureId;

        public event FailureEventHandler Triggered;
        public event FailureEventHandler Activated;

        public static event FailureEventHandler Fired;

        /// <summary>
        /// IsArmed is cleared before Triggered runs, so handlers already see the failure as no
        /// longer armed.
        /// </summary>
        internal void Trigger() {
            IsArmed = false;
            Triggered?.Invoke(this);
        }

        private bool isActivated;

        private bool isArmed;

        public GalveVio.Failure[] failures;

        private GalveVio.FailureCondition condition;

        public bool IsArmed 
        {
            get
            {
                return isArmed;
            }
            private set
            {
                isArmed = value;
            }
        }

        public GalveVio.FailureCondition Condition 
        {
            get
            {
                return condition;
            }
            private set
            {
                condition = value;
            }
        }

        public bool IsActivated 
        {
            get
            {
                return isActivated;
            }
            internal set
            {
                if (value == isActivated)
                {
                    return;
                }
                if (value)
                {
                    // Raised only on a change from false to true, and before the field is stored,
                    // so a handler reading IsActivated still sees false.
                    Activated?.Invoke(this);
                }
                isActivated = value;
            }
        }

        public static ArmedFailure Arm(GalveVio.FailureCondition failureCondition, GalveVio.Failure[] failureList) {
            if (null == failureList || failureList.Length == 0)
            {
                throw new System.ArgumentException("List of failures should contain at least one failure.");
            }
            return failureList[0].extraInfo.ArmFailure(failureCondition, failureList);
        }

        public static ArmedFailure Arm(GalveVio.FailureCondition failureCondition, GalveVio.Failure failure) {
            return Arm(failureCondition, new GalveVio.Failure[] {failure});
        }

        internal ArmedFailure(int id, SdkConnection connection, GalveVio.FailureCondition failureCondition, bool activated) {
            failureId = id; 
            Condition = failureCondition; 
            // This goes through the setter, but no handler can be attached yet, so Activated is
            // not raised here.
            IsActivated = activated; 
            IsArmed = true;
            manager = connection;
            if (null != failureCondition && failureCondition.seconds.HasValue)
            {
                // Turns a relative delay into a local clock time: seconds = 30 at 12:00:00 gives
                // time 12:00:30.
                failureCondition.time = DateTime.Now.AddSeconds(failureCondition.seconds.Value);
            }
        }

        public static ArmedFailure Arm(GalveVio.Failure[] failureList) {
            return Arm(null, failureList);
        }

        public static ArmedFailure Arm(GalveVio.Failure failure) {
            return Arm(null, new GalveVio.Failure[] {failure});
        }

        public void Disarm() {
            manager.ResetArmedFailure(this);
        }

        internal void RaiseFired()
        {
            Fired?.Invoke(this);
        }
    }
}
