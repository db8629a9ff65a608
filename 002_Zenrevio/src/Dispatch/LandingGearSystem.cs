/*
 * Builds the landing-gear data source from one aircraft bridge. It creates the gear up, gear down,
 * door, brake sensor and wheel speed models, then registers a two-state "Brake Input" discrete
 * input handled by a small context object holding that same aircraft.
 */
namespace Dispatch
{
    using System.Runtime.CompilerServices;

    internal partial class LandingGearSystem : ZentenorDataSource
    {
        public GearDownActuator GearDown;
        public GearUpActuator GearUp;
        public DoorActuator Door;
        public BrakeSensorModel BrakeSensor;
        public WheelSpeedSensor WheelSpeed;

        public LandingGearSystem(PilotInputBridge b) : base("LandingGear")
        {
            // The context carries the aircraft so the brake input handler can still reach it after
            // the constructor returns.
            BrakeInputContext context = new BrakeInputContext();
            context.Aircraft = b;
            this.GearUp = new GearUpActuator(context.Aircraft);
            this.GearDown = new GearDownActuator(context.Aircraft);
            this.Door = new DoorActuator(context.Aircraft);
            // The brake sensor also receives BrakeState from GearStateSource.Instance.
            this.BrakeSensor = new BrakeSensorModel(context.Aircraft, GearStateSource.Instance.BrakeState);
            this.WheelSpeed = new WheelSpeedSensor(context.Aircraft);
            // The handler is bound to the context instance, and the input's two states are
            // labelled Off and On.
            new DiscreteInput("Brake Input", EntityIds.Get(ObdeTro.GlobalEntityEnum.S_BRAKE), Categories.LandingGear, new DiscreteInput.DiscreteInputHandler(context.HandleBrakeInput), new string[] { "Off", "On" });
        }

        private sealed partial class BrakeInputContext
        {
            public PilotInputBridge Aircraft;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public BrakeInputContext()
            {
            }
        }
    }
}
