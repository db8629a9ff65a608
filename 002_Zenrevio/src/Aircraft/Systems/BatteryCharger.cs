/*
 * A charger that ties a source binding to one battery and links itself to that battery when built;
 * it reports a fault whenever it is not charged.
 */
namespace Aircraft_Systems
{
    public partial class BatteryCharger : EntityBinding
    {
        public enum ChargeMode
        {
            Trickle,
            CHARGE,
        }

        protected EntityBinding Source;

        private Battery battery; //Battery

        [Exposed]
        public ChargeMode Mode;

        public delegate bool ChargeCheck();

        private ChargeCheck chargeCheck;

        internal BatteryCharger(string name, EntityBinding source, Battery chargedBattery, ChargeCheck check) : base(name)
        {
            if (check != null)
                chargeCheck = check;

            Source = source;
            battery = chargedBattery;

            // This gives the battery a link back to this charger; a second charger built for the
            // same battery replaces the earlier link.
            battery.SetCharger(this);
        }

        public override bool IsFaulted()
        {
            return !IsCharged;
        }
    }
}
