/*
 * Models a battery element with a fixed starting charge level of 25 that also reports coordinates.
 * At construction it registers a depletion annotation. ChargeSwitch links itself to it through
 * AttachSwitch and reads IsAvailable and HasHighCapacity to decide whether the battery counts as
 * charged.
 */
namespace AlteLin
{
    class BatteryUnit : Element, IGeoCoordinates
    {
        private bool _configFlag;
        private ChargeSwitch _chargeSwitch;

        public bool HasHighCapacity
        {
            get
            {
                // Strictly above 200, so the starting level of 25 gives false, and a level of
                // exactly 200 would also give false.
                return _chargeLevel > 200;
            }
        }
        public bool IsAvailable
        {
            get
            {
                return true;
            }
        }

        public override void OnUpdate()
        {
        }

        public override double GetBaseValue()
        {
            return 30.0d;
        }
        /// <summary>
        /// Read by HasHighCapacity, ReadChargeLevel and GetLongitude.
        /// </summary>
        private int _chargeLevel = 25;
        internal double ChargeRate = 1.0d;
        public BatteryUnit(string name, BeldaLor.GlobalEntityId entityId, bool configFlag = false) : base(name)
        {
            _configFlag = configFlag;
            // The annotation is filed under ATA chapter 24, and its depletion message is built
            // from the element name.
            NotifyAnnotation(new NetworkElement(name, entityId, new CyvoTor.ATA(24), name+" has been depleted and cannot provide any power.", "Battery", name));
        }

        public override void OnClose()
        {
        }

        internal int ReadChargeLevel()
        {
            return _chargeLevel;
        }
        public double GetLatitude()
        {
            return 24.0d;
        }

        public double GetLongitude()
        {
            // Longitude reports the charge level, so with the starting value it returns 25.0.
            return ReadChargeLevel();
        }

        internal void AttachSwitch(ChargeSwitch chargeSwitch)
        {
            _chargeSwitch = chargeSwitch;
        }
    }
}
