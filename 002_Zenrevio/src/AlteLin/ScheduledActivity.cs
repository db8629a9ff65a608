/*
 * An Element that holds a set of child elements, tracks start, wall-clock and sim timestamps, and
 * gets a randomly jittered duration. The constructor removes the children from its own child list
 * and keeps them in Children2, derives a short and a long dataref name from the name, and creates
 * a NetworkElement only when an entity id and scope are both given. OnRender counts the disabled
 * children and clears the start time when the activity is not ready. Start records the timestamps,
 * and IsComplete compares sim time plus duration against an outside clock value.
 */
using BeldaLor;
using BeldaLor.Input;
using System;
using System.Linq;


namespace AlteLin
{
    public class ScheduledActivity : Element
    {
        private NetworkElement networkElement;
        private NetworkElement secondaryElement;

        public virtual bool IsReady
        {
            get
            {
                // True as soon as any child is not enabled; an empty Children2 gives false.
                return Children2.Any(child => !child.IsEnabled());
            }
        }

        public Element[] Children2;

        private DateTime startTime = DateTime.MinValue;
        private DateTime lastUpdate = DateTime.Now;
        private DateTime simTime = DateTime.MinValue;

        /// <summary>
        /// DateTime.MinValue marks "not started"; OnRender sets startTime back to it, which also
        /// makes IsComplete false.
        /// </summary>
        public bool HasStarted => startTime != DateTime.MinValue;

        private bool isSimTimeValid = true;
        private double simRate = 1d;

        public double Speed
        {
            get => simRate;
            set => simRate = value;
        }

        public TimeSpan Elapsed
        {
            get
            {

                if (Base._1SKGKCE3qaqc4iObwmCLcLyAYTeA)
                    return TimeSpan.Zero;

                if (simTime == DateTime.MinValue)
                    return TimeSpan.Zero;

                var realSpan = lastUpdate - simTime;
                // The real span's ticks are multiplied by (long)(1000 / simRate), which truncates:
                // a simRate of 1 gives 1000 and a simRate of 3 gives 333, not 333.33.
                var scaledTime = new DateTime(realSpan.Ticks * (long)(1000d / simRate));
                var elapsed = scaledTime - startTime;

                return elapsed;
            }
        }

        public ScheduledActivity(Element[] children, string name, GlobalEntityId entityId, CyvoTor.ATA scope, int baseDuration, string shortName = null, float scale = 1.3f) : base(name)
        {
            Children2 = children;

            progressScale = scale;
            // Scales baseDuration by 0.8 plus 0.4 times a random draw; a draw from 0 to 1 gives
            // 0.8× to 1.2×, so 60 becomes 48 to 72 seconds, the unit IsComplete applies through
            // AddSeconds.
            duration = baseDuration * (0.8 + _23izPKMaurmI9K6rOs86D59gd6L.RandomSource.NextDouble() * 0.4);


            // The children stay reachable only through Children2, which IsReady and OnRender use.
            foreach (var child in children)
                RemoveChild(child);

            string shortDataref;
            string longDataref;
            // Splits at the first space into at most two parts: "Door Cargo Aft" gives short
            // "Door" and long "Cargo Aft", while a one-word name "Door" gives "Door" for both.
            var split = name.Split(new char[] { ' ' }, 2);
            if (shortName == null)
            {
                shortDataref = split[0];
                longDataref = split.Length > 1 ? split[1] : shortDataref;
            }
            else
            {
                shortDataref = shortName;
                longDataref = name;
            }

            // Without both values networkElement stays null and OnRecordCompleted is never
            // subscribed.
            if (entityId != null && scope != null)
            {
                networkElement = new NetworkElement(name, entityId, scope, "", shortDataref, longDataref, new _Mkk7qW1C9pAqec5fG52v2G6ituc[] { });
                NotifyAnnotation(networkElement);
                networkElement.Updated += OnRecordCompleted;
            }
        }

        private int pendingCount;

        private double duration;
        private float progressScale;

        public virtual void OnLoad()
        {
        }

        public double Progress
        {
            get
            {
                // A triangle wave between 1 and progressScale over the fractional part: with a
                // scale of 1.3 and an input of 0.5 the result is 1.0, with 0.25 it is 1 + 0.6 ×
                // 0.25 = 1.15, and at whole numbers it reaches 1.3.
                return 1 - (1 - progressScale) * 2 * Math.Abs(0.5 - (1d - _156odJ7APZZRp5GwDqPmB1_8koqd._0Un80nBv47zwqGeH4tSDULDgcHj) % 1d);
            }
        }
        public bool IsComplete
        {
            get
            {
                if (startTime == DateTime.MinValue)
                    return false;
                return simTime.AddSeconds(duration) < _B3MKzrsGej9CzrPKdeTQdPzyA1z._VfUdLFir07dLkx9R9QujeuLRwB0;
            }
        }
        public void Start()
        {
            if (isSimTimeValid)
            {
                // If already started, startTime moves earlier by the outside interval scaled by
                // simRate; otherwise one pending child is counted off.
                if (HasStarted)
                    startTime = startTime.Subtract(TimeSpan.FromMilliseconds(Base._xWL92YawBLcP2hjOWdsyuCruSG4.TotalMilliseconds * simRate));
                else
                    pendingCount--;
            }

            lastUpdate = DateTime.Now;

            // Both stamps are taken on every call, so later Elapsed and IsComplete results measure
            // from the most recent Start.
            simTime = GalbeRia._FJHkTis091mhNFfUqfns97nvagW;
        }

        public void AddRecord(NetworkElement element)
        {
        }

        public virtual bool CanRun()
        {
            return true;
        }

        public virtual bool IsRepeatable => true;

        public override void OnRender()
        {
            if (isSimTimeValid && _Xs7T1k2iDhAMENUiHiRrTAin0kP4Ibsl8rNdJ3a3TLkQjs == _NSgeiEKqjbSFGl9OldiKPDQaBXb._uSC0NqR7yYTXjZwUmavgYv2vSq)
            {
                // Recomputed on every qualifying render, so the decrement in Start lasts only
                // until the next render.
                pendingCount = Children2.Count(child => !child.IsEnabled());

                // Not ready means every child is enabled or there are none; the activity then
                // counts as not started.
                if (!IsReady)
                    startTime = DateTime.MinValue;
            }
        }

        public void OnRecordCompleted()
        {
        }
    }
}
