using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace CyvoTor
{
    /// <summary>
    /// One node of the aircraft systems network. Sources supply (incSupply), consumers demand
    /// (incDemand) from the elements they are connected to; every cycle processAll runs the
    /// supply pass from the sources outward, the demand pass from the consumers back, then the
    /// state pass and the slow pass.
    /// </summary>
    public class Element
    {
        private static readonly List<Element> all = new List<Element>();
        private static List<Element> order;
        private static bool locked;

        /// <summary>Seconds since the previous cycle.</summary>
        public static double elapsed;
        public static string debugOutput = "";
        public static readonly ProcessTimer recalcNetworkTimer = new ProcessTimer();
        public static readonly FailGroupEnum Emergency = FailGroupEnum.Emergency;

        public string Name;
        /// <summary>What the element is, as the instructor pages list it.</summary>
        public string description;
        public bool enabled = true;
        public List<Failure> failures = new List<Failure>();
        protected readonly List<Element> inputs = new List<Element>();
        private readonly List<Element> demandDependencies = new List<Element>();

        public double supply { get; private set; }
        public int suppliers { get; private set; }
        public double demand { get; private set; }

        public Element() : this((string)null)
        {
        }

        public Element(string name)
        {
            Name = name;
            if (locked)
                BeldaLor.Log.log("System", "Attempt to create element " + name + " outside of initialisation", false);
            all.Add(this);
            order = null;
        }

        /// <summary>True while one of its failures is active.</summary>
        public virtual bool failed
        {
            get { return failures.Any(f => f.failed); }
        }

        public bool hasPower
        {
            get { return isActive(); }
        }

        public void addFailure(Failure failure)
        {
            failures.Add(failure);
        }

        /// <summary>Makes source an input of this element; returns the source.</summary>
        public Element connect(Element source)
        {
            if (source != null && !inputs.Contains(source))
            {
                inputs.Add(source);
                order = null;
            }
            return source;
        }

        public void disconnect(Element source)
        {
            inputs.Remove(source);
            order = null;
        }

        /// <summary>The demand pass of this element runs after that of the element given.</summary>
        public void processDemand_dependsOn(Element element)
        {
            if (element != null && !demandDependencies.Contains(element))
            {
                demandDependencies.Add(element);
                order = null;
            }
        }

        public virtual void refreshDependencies()
        {
            order = null;
        }

        public static void invalidateNetwork()
        {
            order = null;
        }

        public static void LockCreation()
        {
            locked = true;
        }

        public void incSupply(double amount)
        {
            supply += amount;
        }

        public void incSuppliers()
        {
            suppliers++;
        }

        /// <summary>Adds demand here and shares it among the active inputs.</summary>
        public void incDemand(double amount)
        {
            demand += amount;
            Element[] active = inputs.Where(i => i.isActive()).ToArray();
            foreach (Element input in active)
                input.incDemand(amount / active.Length);
        }

        public virtual double getMaxPressure()
        {
            return supply;
        }

        /// <summary>The pressure (or voltage) here: what the inputs supply.</summary>
        public double pressure
        {
            get { return getMaxPressure(); }
        }

        /// <summary>What the sources make available here this cycle.</summary>
        public virtual double getAvailable()
        {
            return supply;
        }

        /// <summary>The flow drawn through this element: the demand of what it feeds.</summary>
        public virtual double getFlow()
        {
            return demand;
        }

        /// <summary>Enabled, not failed and fed by at least one supplier.</summary>
        public virtual bool isActive()
        {
            return enabled && !failed && suppliers > 0;
        }

        /// <summary>Default supply: what the active inputs supply.</summary>
        public virtual void processSupply()
        {
            if (!enabled || failed)
                return;
            foreach (Element input in inputs)
            {
                if (input.isActive())
                {
                    incSupply(input.supply);
                    incSuppliers();
                }
            }
        }

        public virtual void processDemand()
        {
        }

        public virtual void processState()
        {
        }

        public virtual void processSlow(double elapsed)
        {
        }

        private static List<Element> sorted()
        {
            if (order != null)
                return order;
            List<Element> result = new List<Element>();
            HashSet<Element> done = new HashSet<Element>();
            HashSet<Element> visiting = new HashSet<Element>();
            Action<Element> visit = null;
            visit = e =>
            {
                if (done.Contains(e) || !visiting.Add(e))
                    return;
                foreach (Element d in e.inputs.Concat(e.demandDependencies))
                    visit(d);
                visiting.Remove(e);
                done.Add(e);
                result.Add(e);
            };
            foreach (Element e in all.ToList())
                visit(e);
            order = result;
            return order;
        }

        /// <summary>One cycle of the whole network.</summary>
        public static void processAll(double elapsedSeconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            elapsed = elapsedSeconds;
            List<Element> list = sorted();
            foreach (Element e in list)
            {
                e.supply = 0;
                e.suppliers = 0;
                e.demand = 0;
            }
            foreach (Element e in list)
                e.processSupply();
            for (int i = list.Count - 1; i >= 0; i--)
                list[i].processDemand();
            foreach (Element e in list)
                e.processState();
            foreach (Element e in list)
                e.processSlow(elapsedSeconds);
            recalcNetworkTimer.add(watch.Elapsed.TotalSeconds);
        }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }
    }

    /// <summary>Running average of the time one pass takes, in seconds.</summary>
    public class ProcessTimer
    {
        public double? average;

        public void add(double seconds)
        {
            average = average.HasValue ? 0.9 * average.Value + 0.1 * seconds : seconds;
        }
    }
}
