/*
 * Models the reverser sleeves of one engine for a simulated aircraft: it holds references to
 * sensors, valves, solenoid, switch and power sources, and reports their state through properties
 * marked Exposed. Almost every computed member fetches a delegate from Module1.Invoke.Invoke by an
 * integer key, casts it to a matching private delegate type and calls it with this instance, so
 * the logic lives in those handlers. SleeveFault and SleeveLockFault represent individual sleeves
 * behind the ISleeve contract. SleeveSet groups sleeve entities with two lock checks, and
 * FaultCondition wraps a single boolean check.
 */
using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Aircraft_Systems
{
    internal class SleeveController : EntityBinding
    {
        /// <summary>
        /// Common contract for sleeves, so the sleeves array can hold plain SleeveFault and
        /// SleeveLockFault instances side by side.
        /// </summary>
        public interface ISleeve
        {
            void Deploy();
            void Stow();
            bool IsDeployed();
            bool IsStowed();
        }

        /// <summary>
        /// Wraps a parameterless boolean check supplied at construction.
        /// </summary>
        private class FaultCondition
        {
            internal delegate bool ConditionCheck();
            private ConditionCheck check;

            /// <summary>
            /// Runs the stored check again on every read; nothing is cached, so two reads can
            /// differ.
            /// </summary>
            internal bool IsConditionMet => check();

            /// <summary>
            /// Resolved through handler key 919 and separate from IsConditionMet, so it does not
            /// simply re-run the check.
            /// </summary>
            internal bool WasMet => ((WasMetGetter)(object)Module1.Invoke.Invoke(919))(this);

            /// <summary>
            /// A null condition is stored as is and fails only when IsConditionMet is read.
            /// </summary>
            internal FaultCondition(ConditionCheck condition) => check = condition;

            private delegate bool WasMetGetter(FaultCondition condition);
        }

        internal class SleeveLockFault : SleeveFault, ISleeve
        {
            /// <summary>
            /// Fault entry built in the constructor for a lock that stays locked; its fourth text
            /// reads T/R sleeve locked.
            /// </summary>
            internal CallbackObject unlockFault;
            /// <summary>
            /// Companion entry for a lock that stays unlocked; built the same way as unlockFault
            /// except for its texts.
            /// </summary>
            internal CallbackObject lockFault;

            [Exposed]
            internal bool IsLockFaultLatched => ((LatchedGetter)(object)Module1.Invoke.Invoke(916))(this);
            /// <summary>
            /// The base constructor runs first and sets engineIndex, side and the entity name, and
            /// only then are the two faults built. SleeveLabel is read here, so handler 911 is
            /// called during construction. For engine 0 the last text argument becomes 1- followed
            /// by the label. Both faults use an ActionScope holding the single value 73 and an
            /// empty option array.
            /// </summary>
            internal SleeveLockFault(int engine, int side) : base(engine, side)
            {
                unlockFault = new CallbackObject(
                    SleeveLabel + " T/R sleeve lock does not unlock",
                    null,
                    new ActionScope(new short[] { 73 }),
                    SleeveLabel + " T/R sleeve lock does not unlock",
                    "T/R sleeve locked",
                    $"{engine + 1}-{SleeveLabel}",
                    Array.Empty<ActionOption>()
                );
                lockFault = new CallbackObject(
                    SleeveLabel + " T/R sleeve lock does not lock",
                    null,
                    new ActionScope(new short[] { 73 }),
                    SleeveLabel + " T/R sleeve lock does not lock",
                    "T/R sleeve unlocked",
                    $"{engine + 1}-{SleeveLabel}",
                    Array.Empty<ActionOption>()
                );
            }

            /// <summary>
            /// These hide the SleeveFault methods of the same name instead of overriding them.
            /// Because this class lists ISleeve again, calls through ISleeve reach keys 917 and
            /// 918, while calls through a SleeveFault reference still reach 914 and 915. Deploy and
            /// Stow stay the inherited ones.
            /// </summary>
            public bool IsDeployed() => ((DeployedGetter)(object)Module1.Invoke.Invoke(917))(this);
            public bool IsStowed() => ((StowedGetter)(object)Module1.Invoke.Invoke(918))(this);

            private delegate bool LatchedGetter(SleeveLockFault fault);
            private delegate bool DeployedGetter(SleeveLockFault fault);
            private delegate bool StowedGetter(SleeveLockFault fault);
        }

        /// <summary>
        /// Base sleeve entity, named from a zero-based engine index and a side. Engine 1 with side
        /// 0 gives Sleeve 2-L; side 0 maps to L and any other value, not just 1, maps to R.
        /// </summary>
        internal class SleeveFault : EntityBinding, ISleeve
        {
            protected string SleeveLabel => ((LabelGetter)(object)Module1.Invoke.Invoke(911))(this);
            protected int engineIndex;
            protected int side;
            /// <summary>
            /// Both flags start true, and no member here assigns them afterwards; CanRetract and
            /// CanDeploy just return them.
            /// </summary>
            protected bool canRetract = true;
            protected bool canDeploy = true;
            internal SleeveFault(int engine, int side) : base($"Sleeve {engine + 1}-{(side == 0 ? "L" : "R")}")
            {
                engineIndex = engine;
                this.side = side;
            }

            public bool CanRetract() => canRetract;
            public bool CanDeploy() => canDeploy;
            /// <summary>
            /// Negation of the IsFaulted value inherited from EntityBinding.
            /// </summary>
            public bool IsNotFaulted() => !IsFaulted;

            /// <summary>
            /// Movement commands go to handlers 912 and 913; nothing in this class changes state
            /// directly.
            /// </summary>
            public void Deploy() => ((DeployHandler)(object)Module1.Invoke.Invoke(912))(this);
            public void Stow() => ((StowHandler)(object)Module1.Invoke.Invoke(913))(this);
            public bool IsDeployed() => ((DeployedGetter)(object)Module1.Invoke.Invoke(914))(this);
            public bool IsStowed() => ((StowedGetter)(object)Module1.Invoke.Invoke(915))(this);

            private delegate string LabelGetter(SleeveFault fault);
            private delegate void DeployHandler(SleeveFault fault);
            private delegate void StowHandler(SleeveFault fault);
            private delegate bool DeployedGetter(SleeveFault fault);
            private delegate bool StowedGetter(SleeveFault fault);
        }

        /// <summary>
        /// Groups sleeve entities with one check for locked and one for unlocked. The constructor
        /// only stores the three values, and Mode is produced by handler 920.
        /// </summary>
        private class SleeveSet
        {
            internal delegate bool LockCheck();
            private EntityBinding[] sleeves;
            private LockCheck lockedCheck;
            private LockCheck unlockedCheck;

            internal SleeveController.ModeEnum Mode => ((ModeGetter)(object)Module1.Invoke.Invoke(920))(this);

            /// <summary>
            /// Starts at STOW rather than the enum default NONE.
            /// </summary>
            private SleeveController.ModeEnum lastMode = SleeveController.ModeEnum.STOW;
            internal SleeveSet(EntityBinding[] sleeves, LockCheck locked, LockCheck unlocked)
            {
                lockedCheck = locked;
                unlockedCheck = unlocked;
                this.sleeves = sleeves;
            }

            private delegate SleeveController.ModeEnum ModeGetter(SleeveSet set);
        }

        /// <summary>
        /// Keys for the faultConditions and faultLatches dictionaries. Members take the implicit
        /// values 0 to 7 in declaration order, so inserting or reordering entries changes the
        /// numbers behind existing names.
        /// </summary>
        internal enum FaultsEnum
        {
            L_SLEEVE_STOW_SENSOR,
            L_SLEEVE_LOCK_SENSOR,
            R_SLEEVE_STOW_SENSOR,
            R_SLEEVE_LOCK_SENSOR,
            L_SLEEVE_SYNC_LOCK_PWR,
            R_SLEEVE_SYNC_LOCK_PWR,
            HYD_ISO_VALVE_SENSOR,
            DIR_CONT_VALVE_SENSOR
        }

        internal delegate bool FaultConditionCheck();
        /// <summary>
        /// NONE has value 0, so an enum field that is never assigned reads as NONE.
        /// </summary>
        private enum ModeEnum
        {
            NONE,
            STOW,
            DEPLOY
        }

        /// <summary>
        /// Without an assignment, mode starts as NONE and modeChangeTime as DateTime.MinValue.
        /// </summary>
        private ModeEnum mode;
        private int engineIndex;
        private DateTime modeChangeTime;
        private SensorBank sensorBank;
        private ISleeve[] sleeves;
        private AircraftBridge aircraft;
        private EntityBinding hydraulicSupply;
        private ValveActuator isolationValve;
        private ValveActuator directionalValve;
        private MultiStateSwitch reverserSwitch;
        private ProximitySensor stowSensor;
        private EntityBinding[] components;
        private FaultCondition syncLockCondition;
        private SleeveSet sleeveSet;
        private EntityBinding syncLockPower;
        private ProximitySensor lockProximitySensor;
        private LockSensor syncLock;
        private Solenoid isolationSolenoid;
        private LockSensor secondSyncLock;
        private ProximitySensor leftStowSensor;
        private ProximitySensor rightStowSensor;
        private ProximitySensor leftLockSensor;
        private ProximitySensor rightLockSensor;
        private ProximitySensor valvePositionSensor;
        /// <summary>
        /// Both dictionaries map a fault kind to a check delegate; neither is created here, so they
        /// stay null until assigned.
        /// </summary>
        internal Dictionary<FaultsEnum, FaultConditionCheck> faultConditions;
        internal Dictionary<FaultsEnum, FaultConditionCheck> faultLatches;
        private EntityBinding controlPower;
        private ProximitySensor deployedSensor;
        private LockSensor trackLock;

        /// <summary>
        /// Reads CacheRegistry.Default.IsEnabled again on each access.
        /// </summary>
        private bool IsRegistryActive => CacheRegistry.Default.IsEnabled;

        private ModeEnum Mode => ((ModeGetter)(object)Module1.Invoke.Invoke(891))(this);

        /// <summary>
        /// These Exposed flags read the referenced hardware objects live, so each one throws if its
        /// field was never set.
        /// </summary>
        [Exposed]
        private bool StowSensorActive => stowSensor.IsTriggered;
        [Exposed]
        private bool IsolationValveActive => isolationValve.IsActive();
        [Exposed]
        private bool DirectionalValveActive => directionalValve.IsActive();
        [Exposed]
        private bool HydraulicSupplyActive => hydraulicSupply.IsActive();

        /// <summary>
        /// Derived status values; each calls its handler with the current instance on every read.
        /// </summary>
        [Exposed]
        private string StatusText => ((StatusTextGetter)(object)Module1.Invoke.Invoke(892))(this);
        [Exposed]
        private bool ValveFaulted => ((ValveFaultedGetter)(object)Module1.Invoke.Invoke(893))(this);
        [Exposed]
        private bool PowerFaulted => ((PowerFaultedGetter)(object)Module1.Invoke.Invoke(894))(this);
        [Exposed]
        private bool IsDeployCommanded => ((DeployCommandedGetter)(object)Module1.Invoke.Invoke(895))(this);
        [Exposed]
        private bool IsStowCommanded => ((StowCommandedGetter)(object)Module1.Invoke.Invoke(896))(this);
        /// <summary>
        /// Forwards to FaultCondition.IsConditionMet, so the wrapped check runs once per read.
        /// </summary>
        [Exposed]
        private bool SyncLockConditionMet => syncLockCondition.IsConditionMet;
        [Exposed]
        private string ModeText => ((ModeTextGetter)(object)Module1.Invoke.Invoke(897))(this);
        /// <summary>
        /// Unlike its neighbours, this one is not marked Exposed.
        /// </summary>
        private bool CanMove => ((CanMoveGetter)(object)Module1.Invoke.Invoke(898))(this);

        /// <summary>
        /// Internal summary values; FaultCount, HasFault and IsReady each have their own handler
        /// key and are not computed from one another here.
        /// </summary>
        internal int FaultCount => ((FaultCountGetter)(object)Module1.Invoke.Invoke(899))(this);
        internal bool HasFault => ((HasFaultGetter)(object)Module1.Invoke.Invoke(900))(this);
        internal bool IsReady => ((IsReadyGetter)(object)Module1.Invoke.Invoke(901))(this);

        [Exposed]
        private bool SyncLockPowered => syncLockPower.IsActive();
        private bool IsValveOpen => ((ValveOpenGetter)(object)Module1.Invoke.Invoke(902))(this);
        [Exposed]
        private bool SyncLockEngaged => syncLock.IsTriggered;
        [Exposed]
        private bool SleevesLocked => ((SleevesLockedGetter)(object)Module1.Invoke.Invoke(903))(this);
        [Exposed]
        private bool SleevesUnlocked => ((SleevesUnlockedGetter)(object)Module1.Invoke.Invoke(904))(this);
        [Exposed]
        private bool SleevesStowed => ((SleevesStowedGetter)(object)Module1.Invoke.Invoke(905))(this);
        [Exposed]
        private bool SleevesDeployed => ((SleevesDeployedGetter)(object)Module1.Invoke.Invoke(906))(this);
        /// <summary>
        /// A constant false; no state or handler affects it.
        /// </summary>
        [Exposed]
        private bool IsTestMode
        {
            get
            {
                return false;
            }
        }

        [Exposed]
        private bool SecondSyncLockEngaged => secondSyncLock.IsTriggered;
        [Exposed]
        private bool ControlPowered => controlPower.IsActive();
        [Exposed]
        private bool TrackLockEngaged => trackLock.IsTriggered;

        /// <summary>
        /// Builds a fresh report on each read by calling BuildReport.
        /// </summary>
        [Exposed]
        private string Report => BuildReport();

        /// <summary>
        /// Replaces the EntityBinding implementation with handler 907.
        /// </summary>
        public override void ClearFaults() => ((ClearFaultsHandler)(object)Module1.Invoke.Invoke(907))(this);
        public string BuildReport() => ((BuildReportHandler)(object)Module1.Invoke.Invoke(908))(this);
        /// <summary>
        /// Passes the elapsed value straight through to handler 909 together with this instance and
        /// returns its boolean result unchanged.
        /// </summary>
        internal bool Update(double elapsed) => ((UpdateHandler)(object)Module1.Invoke.Invoke(909))(this, elapsed);
        internal bool Evaluate() => ((EvaluateHandler)(object)Module1.Invoke.Invoke(910))(this);

        /// <summary>
        /// Each handler key must return a delegate of exactly the type it is cast to; because the
        /// cast goes through object, a mismatch throws InvalidCastException when the member is
        /// used.
        /// </summary>
        private delegate ModeEnum ModeGetter(SleeveController controller);
        private delegate string StatusTextGetter(SleeveController controller);
        private delegate bool ValveFaultedGetter(SleeveController controller);
        private delegate bool PowerFaultedGetter(SleeveController controller);
        private delegate bool DeployCommandedGetter(SleeveController controller);
        private delegate bool StowCommandedGetter(SleeveController controller);
        private delegate string ModeTextGetter(SleeveController controller);
        private delegate bool CanMoveGetter(SleeveController controller);
        private delegate int FaultCountGetter(SleeveController controller);
        private delegate bool HasFaultGetter(SleeveController controller);
        private delegate bool IsReadyGetter(SleeveController controller);
        private delegate bool ValveOpenGetter(SleeveController controller);
        private delegate bool SleevesLockedGetter(SleeveController controller);
        private delegate bool SleevesUnlockedGetter(SleeveController controller);
        private delegate bool SleevesStowedGetter(SleeveController controller);
        private delegate bool SleevesDeployedGetter(SleeveController controller);
        private delegate void ClearFaultsHandler(SleeveController controller);
        private delegate string BuildReportHandler(SleeveController controller);
        private delegate bool UpdateHandler(SleeveController controller, double elapsed);
        private delegate bool EvaluateHandler(SleeveController controller);
    }
}
