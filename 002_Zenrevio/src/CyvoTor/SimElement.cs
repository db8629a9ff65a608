using System;
using System.Collections.Generic;
using System.Linq;

namespace CyvoTor
{
    /// <summary>
    /// A part of the simulation outside the systems network (e.g. the weather loader): it has a
    /// step for every cycle and one for the slow cycle. Every instance is listed by debugAll.
    /// </summary>
    public abstract class SimElement
    {
        private static readonly List<SimElement> all = new List<SimElement>();

        protected SimElement()
        {
            lock (all)
                all.Add(this);
        }

        protected abstract void processNormal();

        protected abstract void processSlow();

        /// <summary>The type of every sim element, one a line.</summary>
        public static string debugAll()
        {
            lock (all)
                return string.Join("\r\n", all.Select(e => e.GetType().Name));
        }
    }
}
