/*
 * Models the aileron trim as an indicator limited to -20 to 20. The constructor wires it to a
 * three-position switch ("Center", "Left", "Right") and to a gauge, and adds a fault object and a
 * numeric data item only when a registry flag is set. ApplyValue passes values straight to the
 * simulation host, while the gauge reads its value back through the bridge.
 */
namespace Aircraft_Systems
{
    // Aileron trim

    class AileronTrim : IndicatorBase
    {

        public AileronTrim(string name, EntityBinding parent) : base(name, parent, -20, 20)
        {
            this.State = new MultiStateSwitch("Aileron trim", EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(ObdeTro.GlobalEntityEnum.S_AILERON_TRIM), ControlGroups._aCLJEXHLoJwbuJMba1PnIpygl8aA, new MultiStateSwitch.ChangeCallback((oldPosition, newPosition) =>
            {
            }), new string[] { "Center", "Left", "Right" });
            // The fault and the numeric data item are created only when this flag is true.
            if (CacheRegistry._5SDfgPT8bnFKyh41LXDv8Dafkmw._m5hlxtBk0ie8mE8gZIZMezaAXTh)
            {
                this.Fault = new CallbackObject("Aileron Trim Actuator fail", null, new ActionScope(new short[] { 0x1B }), "Aileron Trim Actuator failure.", "Aileron Trim", "Actuator", new ActionOption[] { });

                new NumericDataItem("Aileron trim value (degrees)", EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(ObdeTro.GlobalEntityEnum.N_AILERON_TRIM_DEGREES), ControlGroups._aCLJEXHLoJwbuJMba1PnIpygl8aA, ReadTrimValue, 0);
            }
            // The gauge negates the bridge reading, so a reading of 2.5 is shown as "-2.5 degrees"
            // with one decimal place.
            new Gauge("Aileron trim gauge", ControlGroups._b3DxZ9tUymowA4J0n2PvIfh0u7h, "{0:0.0} degrees", () => -AircraftBridge._5SDfgPT8bnFKyh41LXDv8Dafkmw._j0rtKr5XgeuaNj0B6ijQd5FEStr(), new int[] { -1, 0, 1 }); 
        }

        public override void Tick()
        {

        }
        public override void SetValue(double value)
        {

        }

        public override void ApplyValue(double value)
        {
            SimulationHost._5SDfgPT8bnFKyh41LXDv8Dafkmw._1uus2FGc7QC4ZMeu4KJconsfstU(value);
        }

        /// <summary>
        /// Feeds the numeric data item by setting the status output and returning a fixed value.
        /// </summary>
        double ReadTrimValue(out int status)
        {
            status = 27;

            return 10;
        }

    }
}
