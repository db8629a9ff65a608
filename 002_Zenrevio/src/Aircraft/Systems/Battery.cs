/*
 * Models a battery that adds one depletion failure when it is built and reports fixed capacity and
 * minimum values. A BatteryCharger links itself to the battery through SetCharger during the
 * charger's own construction.
 */
namespace Aircraft_Systems
{
	partial class Battery : EntityBinding, IChargeable
	{
		private int level = 25;
        internal double chargeRate = 1;

        private bool isAuxiliary;
        private BatteryCharger charger;

        /// <summary>
        /// True only once level exceeds 200, so with the starting level of 25 it reads false.
        /// </summary>
        public bool IsHighLevel
		{
            get
            {
                return level > 200;
            }
		}

		public bool CanSupplyPower
		{
			get{
				return true;
			}
		}

		public Battery(string name, bool auxiliary = false) : base(name)
		{
            isAuxiliary = auxiliary;

            AddFailure(new CallbackObject(name, null, new ActionScope(new short[] { 24 }), name + " has been depleted and cannot provide any power.", "Battery", name));
        }

		public override double GetCapacityLimit()
		{
            return 30;
		}

        public double GetMinimumLevel()
        {
            return 24;
        }

        public double GetChargeReading()
        {
            return GetChargeLevel();
        }

        internal void SetCharger(BatteryCharger newCharger)
        {
            charger = newCharger;
        }
    }
}
