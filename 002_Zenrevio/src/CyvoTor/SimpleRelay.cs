namespace CyvoTor
{
    /// <summary>
    /// A relay fed from its power element (a bus or circuit breaker): energized while the power
    /// is there, the relay has not failed and its condition holds.
    /// </summary>
    public class SimpleRelay : Element
    {
        public delegate bool relayCondition();

        private readonly Element power;
        private readonly relayCondition condition;

        public bool energized { get; private set; }

        public SimpleRelay(string name, Element power, relayCondition condition) : base(name)
        {
            this.power = power;
            this.condition = condition;
            connect(power);
        }

        public override void processState()
        {
            energized = power != null && power.isActive() && !failed && (condition == null || condition());
        }
    }
}
