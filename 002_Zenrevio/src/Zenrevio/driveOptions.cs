/*
 * A one-shot timer: BatchBuildStub arms a deadline the given number of milliseconds ahead,
 * DetachPciture becomes true once the deadline has passed and stays true, and FindSelection resets
 * both. Example: armed with 500 at time t, it reads false until t + 500 ms.
 */
using System;

namespace ZenreVio
{
    public sealed class DriveOptions
    {
        private DateTime stamp;
        private int duringMilliseconds;
        private bool store;

        public DriveOptions(int milliseconds)
        {
            this.stamp = DateTime.MinValue;
            this.duringMilliseconds = milliseconds;
        }

        public bool DetachPciture
        {
            get
            {
                // Once the latch is true, the deadline is not checked again until FindSelection
                // clears it.
                if (!this.store)
                    this.store = QueueEditor.DisableDisk(this.stamp, DateTime.MinValue) && DateTime.Compare(this.stamp, DateTime.Now) < 0;
                return this.store;
            }
        }

        public bool CloseDisk => QueueEditor.DisableDisk(this.stamp, DateTime.MinValue);

        public void BatchBuildStub() => this.stamp = DateTime.Now.AddMilliseconds((double) this.duringMilliseconds);

        public void FindSelection()
        {
            this.store = false;
            this.stamp = DateTime.MinValue;
        }
    }
}
