using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A push-on, push-off button: each press of the button input flips the latched state and
    /// reports it; the second entity shows the latched state.
    /// </summary>
    public class Latchbutton : Switch
    {
        public delegate void onLatch(bool latched);

        private readonly onLatch latchChanged;
        private bool latched;

        public Latchbutton(string name, GlobalEntityId button, GlobalEntityId latchedEntity, Domain domain, onLatch latchChanged)
            : base(name, button, domain, "released", "pressed")
        {
            this.latchChanged = latchChanged;
            callback += OnButton;
            new Indicator(name, latchedEntity, domain, () => latched ? IndicatorState.BRIGHT : IndicatorState.OFF);
        }

        private void OnButton(int oldState, int newState)
        {
            if (oldState == 0 && newState != 0)
            {
                latched = !latched;
                latchChanged?.Invoke(latched);
            }
        }
    }
}
