using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A push-on/push-off button. Each press of the momentary input toggles the latch; hardware
    /// that latches by itself reports the latch through the second input instead. changed gets
    /// the new latch state.
    /// </summary>
    public class Latchbutton : Element
    {
        public delegate void onLatch(bool latched);

        private readonly onLatch changed;

        public bool latched { get; private set; }

        public Latchbutton(string name, GlobalEntityId pushEntity, GlobalEntityId latchEntity, Domain domain, onLatch changed) : base(name)
        {
            this.changed = changed;
            new Switch(name, pushEntity, domain, (oldState, newState) =>
            {
                if (oldState != newState && newState == 1)
                    setLatched(!latched);
            }, Switch.noRest, Switch.center);
            if (latchEntity != null)
                new Switch(name, latchEntity, domain, (oldState, newState) => setLatched(newState == 1), Switch.noRest, Switch.center);
        }

        private void setLatched(bool value)
        {
            if (latched == value)
                return;
            latched = value;
            changed?.Invoke(latched);
        }
    }
}
