using System.Collections.Generic;
using System.Text;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A circuit breaker (states 0 Pulled, 1 Normal) between the element that powers it and what
    /// it feeds: while pushed in and not popped it passes its parent's power on. A failure pops it.
    /// </summary>
    public class CircuitBreaker : Switch
    {
        /// <summary>Every breaker made, none ever removed.</summary>
        private static readonly List<CircuitBreaker> all = new List<CircuitBreaker>();

        public readonly double capacity;
        public readonly string label;
        public readonly GlobalEntityId popupId;

        private CircuitBreaker(string name, GlobalEntityId id, double capacity, string label, GlobalEntityId popupId)
            : base(name, id, Domain.Electric, 1, "Pulled", "Normal")
        {
            this.capacity = capacity;
            this.label = label;
            this.popupId = popupId;
            all.Add(this);
        }

        /// <summary>The breaker, fed from parent; callers power their element from it.</summary>
        public static Element create(string name, GlobalEntityId id, double capacity, string label, Element parent, bool tripped, GlobalEntityId popupId)
        {
            CircuitBreaker breaker = new CircuitBreaker(name, id, capacity, label, popupId);
            if (tripped)
                breaker.setState(0, false, "create", false);
            breaker.connect(parent);
            return breaker;
        }

        /// <summary>True while a failure has popped the breaker.</summary>
        public bool popped
        {
            get { return failed; }
        }

        public override bool isActive()
        {
            return getState() != 0 && !popped && suppliers > 0;
        }

        public override void processSupply()
        {
            if (getState() != 0 && !popped)
                base.processSupply();
        }

        /// <summary>The breakers as an HTML table: name, panel position and whether each is in, pulled or popped.</summary>
        public static string toHTML()
        {
            StringBuilder sb = new StringBuilder("<table><tr><th>Name</th><th>Position</th><th>State</th></tr>");
            lock (all)
                foreach (CircuitBreaker cb in all)
                    sb.Append("<tr><td>").Append(cb.Name).Append("</td><td>").Append(cb.label).Append("</td><td>")
                        .Append(cb.popped ? "Popped" : cb.getStateName()).Append("</td></tr>");
            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
