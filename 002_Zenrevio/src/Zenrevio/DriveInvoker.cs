/*
 * Reports a delegate's condition with a one-second grace, so the property stays true while the
 * delegate returns true and for about one second after it first turns false.
 */
using System;

namespace ZenreVio
{
    internal sealed class DriveInvoker
    {
        public DriveInvoker(OutlineTable preloadBeatmap)
        {
            this.preloadBeatmap = preloadBeatmap;
        }

        public bool EnsureIsLoaded
        {
            get
            {
                if (preloadBeatmap())
                {
                    bomb = DateTime.MinValue;
                    return true;
                }
                else if (bomb == DateTime.MinValue)
                {
                    // A first false result starts the window, so a false at time t still reads
                    // true until t plus one second, then false until the delegate returns true
                    // again.
                    bomb = DateTime.Now.AddSeconds(1);
                    return true;
                }
                else return (DateTime.Now.CompareTo(bomb) < 0);
            }
        }

        private OutlineTable preloadBeatmap;
        private DateTime bomb = DateTime.MinValue;
        internal delegate bool OutlineTable();
    }
}
