/*
 * Builds a panel entity bound under the name "SPCU" that holds four contactors on the electrical
 * context's battery bus. Each contactor is gated by a lambda that reads a flag in that context.
 * Only when the RCCB feature flag is on, it also builds a remote breaker and a read-only two-state
 * switch. The exposed properties ask the contactors for their state each time they are read.
 */
using System.Xml.Serialization;
using ObdeTro;
using System.Runtime.CompilerServices;
using GlobalEntityEnum = ObdeTro.GlobalEntityEnum;

namespace Aircraft_Systems
{
    public class BatteryPanel:EntityBinding
	{
        public Contactor K1Switch;
        public Contactor K2Switch;
        public Contactor K3Switch;
        public Contactor K4Switch;
		private EntityBinding batteryBus;

        [Exposed]
        public bool IsPowered;
        [Exposed]
        public bool K1Closed { [MethodImpl(MethodImplOptions.NoInlining)]get{return K1Switch.IsClosed();} }
        [Exposed]
        public bool K2Closed { [MethodImpl(MethodImplOptions.NoInlining)]get{return K2Switch.IsClosed();} }
        [Exposed]
        public bool K3Closed { [MethodImpl(MethodImplOptions.NoInlining)]get{return K3Switch.IsClosed();} }
        [Exposed]
        public bool K2Secondary { [MethodImpl(MethodImplOptions.NoInlining)]get{return K2Switch.IsClosed();} }

        private ElectricalContext context;
        private CircuitBreaker rccbRemoteBreaker;

        internal BatteryPanel(ElectricalContext electrical) : base("SPCU")
        {
			// Each lambda below captures init.Source, so it reads the context's flag as it is at
			// the time it is called, not its value here.
			var init = new { Source = electrical, Panel = this };
            batteryBus = init.Source.BatteryBus;
            context = init.Source;

            // Both RCCB objects stay null while the feature flag is off, so any code using them
            // must check for null.
            rccbRemoteBreaker = FeatureFlags.Current.RccbEnabled ? new CircuitBreaker ( "RCCB Remote", EntityLookup.Get ( GlobalEntityEnum.CB_P6_5_A4_RCCB), 1, "P6-5 A4", false, EntityLookup.Get ( GlobalEntityEnum.B_CB_P6_5_A4_RCCB ), null ) : null;
            dualBatteryRccb = FeatureFlags.Current.RccbEnabled ? new MultiStateSwitch ( "Dual Battery RCCB", EntityLookup.Get ( GlobalEntityEnum.CB_J9_DUAL_BAT_RCCB ), ControlGroups.Standard, new string[] { "Open", "Closed" } ) : null;
            if ( dualBatteryRccb != null )
                dualBatteryRccb.ReadOnly = true;
        
            // K1's gate has the opposite sense to the others: it is enabled while K1Inhibit is
            // false, whereas K2 to K4 read their enable flags directly.
            K1Switch = new Contactor ( "K1", batteryBus, () => init.Source.K1Inhibit == false ) ;
            K2Switch = new Contactor ( "K2", batteryBus, () => init.Source.K2Enabled ) ;
            K3Switch = new Contactor ( "K3", batteryBus, () => init.Source.K3Enabled ) ;
            K4Switch = new Contactor ( "K4", batteryBus, () => init.Source.K4Enabled ) ;
        }
		public MultiStateSwitch dualBatteryRccb;
    }
}
