/*
 * Switch element bound to one battery, whose enabled state is the inverse of IsCharged. The
 * constructor links itself to the battery, so a non-null battery is required. IsCharged uses a
 * supplied condition delegate when there is one, and otherwise chooses its battery check by Mode.
 */
namespace AlteLin
{
    public class ChargeSwitch : Element
    {
        protected Element UpstreamSource;
        private BatteryUnit _battery;
        [DisplayText]
        public ChargeSwitch.ChargeMode Mode;
        private ChargeSwitch.ChargeCondition _chargeCondition;

        public enum ChargeMode
        {
            Transfer,
            CHARGE
        }

        public delegate bool ChargeCondition();

        [DisplayText]
        public bool IsCharged
        {
            get
            {
                // A supplied condition overrides Mode entirely.
                if (_chargeCondition != null)
                {
                    return _chargeCondition();
                }
                // Transfer mode takes the battery's availability, while CHARGE mode needs a charge
                // level above 200.
                if (Mode == ChargeMode.Transfer)
                {
                    return _battery.IsAvailable;
                }
                return _battery.HasHighCapacity;
            }
        }

        internal ChargeSwitch(string name, Element source, BatteryUnit battery, ChargeSwitch.ChargeCondition condition) : base(name)
        {
            if(condition != null)
            {
                _chargeCondition = condition;
            }
            UpstreamSource = source;
            _battery = battery;
            // Links back to the battery so that each object holds a reference to the other.
            _battery.AttachSwitch(this);
        }

        public override void OnClose()
        {
        }
        public override bool IsEnabled()
        {
            // For example, in CHARGE mode with charge 25, IsCharged is false, so this returns
            // true.
            return !IsCharged;
        }
    }
}
