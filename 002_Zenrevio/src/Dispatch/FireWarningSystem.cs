/*
 * Builds a fire protection data source named "Fire". The constructor fills three FireBottle and
 * three FireSquib objects, handing each squib the shared bottle array plus its fire, overheat and
 * handle alarms. It then creates panel indicators and switches whose getters and handlers read the
 * squibs, local alarms and a FireLogic instance. Those getters run later, not during construction,
 * so everything they touch, including _control, is in place once the constructor returns. The data
 * outputs summarise the three squibs: any fault, any overheat, any test, or not all normal.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal class FireWarningSystem : ZentenorDataSource
	{
		private bool _attDiscrepancy;

		private bool _lightsTestState;

		/// <summary>
		/// Indexed 0 to 2. Squib 0 gets engine 1's fire alarm, squib 1 gets engine 2's, and squib 2
		/// gets the APU's. The same index picks the squib's fire handle alarm.
		/// </summary>
		private FireSquib[] _sqbs;

		/// <summary>
		/// Three FireBottle objects, all built with the same Fire Ext test switch; the whole array
		/// is passed to every FireSquib.
		/// </summary>
		private FireBottle[] _lc;

		private EngineAlarm _fireLeft;

		private EngineAlarm _fireRight;

		private EngineAlarm _leftOHT;

		private EngineAlarm _rightOHT;

		private EngineAlarm _fireAPU;

		public EngineAlarm Engine1FireAlert
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _fireLeft;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_fireLeft = value;
			}
		}

		public EngineAlarm Engine2FireAlert
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _fireRight;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_fireRight = value;
			}
		}

		public EngineAlarm ApuFireAlert
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _fireAPU;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_fireAPU = value;
			}
		}

		public EngineAlarm Engine1OverheatAlert
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _leftOHT;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_leftOHT = value;
			}
		}

		public EngineAlarm Engine2OverheatAlert
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rightOHT;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_rightOHT = value;
			}
		}

		/// <summary>
		/// Ordered engine 1, engine 2, APU; FireSquib j receives element j.
		/// </summary>
		public EngineAlarm[] fireHandleAlerts;

		/// <summary>
		/// Assigned last in the constructor. The wheel well getter and the Ovht test handler
		/// dereference it only when they run, not when they are created.
		/// </summary>
		private FireLogic _control;

		private PilotInputBridge _system;

		public FireWarningSystem(PilotInputBridge system)
			: base("Fire")
		{
			// The bottle loop runs before the squib loop, so the array each FireSquib receives
			// already holds all three bottles.
			_sqbs = new FireSquib[3];
			_lc = new FireBottle[3];
			_system = system;
			// Both engine fire alarms and both overheat alarms use the same alarm code pair; the
			// APU fire alarm uses a different second code.
			Engine1FireAlert = new EngineAlarm("Fire engine 1", (GlobalEntityId)null, new AlarmCodeSet(new short[2] { 26, 11 }), "Fire in the left engine has been detected.", "Fire", "Engine 1");
			Engine2FireAlert = new EngineAlarm("Fire engine 2", (GlobalEntityId)null, new AlarmCodeSet(new short[2] { 26, 11 }), "Fire in the right engine has been detected.", "Fire", "Engine 2");
			ApuFireAlert = new EngineAlarm("Fire APU", (GlobalEntityId)null, new AlarmCodeSet(new short[2] { 26, 15 }), "Fire in the APU has been detected.", "Fire", "APU");
			Engine1OverheatAlert = new EngineAlarm("Overheat engine 1", (GlobalEntityId)null, new AlarmCodeSet(new short[2] { 26, 11 }), "An overheat in the left engine has been detected.", "Overheat", "Engine 1");
			Engine2OverheatAlert = new EngineAlarm("Overheat engine 2", (GlobalEntityId)null, new AlarmCodeSet(new short[2] { 26, 11 }), "An overheat in the right engine has been detected.", "Overheat", "Engine 2");
			fireHandleAlerts = new EngineAlarm[3]
			{
				new EngineAlarm("Engine 1 fire handle pulled", CyvoTor.FailDomainEnum.Engine),
				new EngineAlarm("Engine 2 fire handle pulled", CyvoTor.FailDomainEnum.Engine),
				new EngineAlarm("APU fire handle pulled", CyvoTor.FailDomainEnum.Engine)
			};
			// Triggering either engine fire alarm or either engine overheat alarm calls
			// system.OnFireAlarm.
			Engine1FireAlert.Triggered += system.OnFireAlarm;
			Engine2FireAlert.Triggered += system.OnFireAlarm;
			Engine1OverheatAlert.Triggered += system.OnFireAlarm;
			Engine2OverheatAlert.Triggered += system.OnFireAlarm;
			WarningGroup mip = WarningGroups.Get(ZenreVio.warningGroupEnum.OVHT_DET);
			// One three-position switch (Off, 1, 2) shared by every bottle built in the loop
			// below.
			IEntryProvider extTestSwitch = new DiscreteInput("Fire Ext test", EntityIds.Get(GlobalEntityEnum.S_FIRE_EXT_TEST), Categories.FireProtection, new string[3] { "Off", "1", "2" });
			for (int i = 0; i < _lc.Length; i++)
			{
				_lc[i] = new FireBottle(system, i, extTestSwitch);
			}
			for (int j = 0; j < _sqbs.Length; j++)
			{
				// Example: j = 1 passes Engine2FireAlert and fireHandleAlerts[1]; j = 2 passes
				// ApuFireAlert and fireHandleAlerts[2].
				_sqbs[j] = new FireSquib(system, j, _lc, (j == 2) ? ApuFireAlert : ((j == 0) ? Engine1FireAlert : Engine2FireAlert), (j == 0) ? Engine1OverheatAlert : Engine2OverheatAlert, fireHandleAlerts[j]);
			}
			// Lit while IsFaultDetected reports that at least one squib is faulted.
			new ColoredIndicator("Fire Fault", EntityIds.Get(GlobalEntityEnum.I_FIRE_FAULT), Categories.FireProtection, new ColoredIndicator.StateGetter(() => IsFaultDetected ? CyvoTor.IndicatorState.On : CyvoTor.IndicatorState.Off), (IEventSource)mip).WithPressToTest(EntityIds.Get(GlobalEntityEnum.S_FIRE_FAULT_PTT), false);
			IPanelHost fireFaultGroup = new IPanelHost("Fire Protection and Detection");
			new PanelLink(fireFaultGroup, new IPanelHost[1] { system.AirData.OverheadPanel });
			// Lit when the APU fire alarm is active or squib 2 reports a fault; the
			// non-short-circuit | evaluates both operands every time.
			new ColoredIndicator("Fire APU Det Inop", EntityIds.Get(GlobalEntityEnum.I_FIRE_APU_DET_INOPT), Categories.FireProtection, system.AirData.Panels[4], new ColoredIndicator.StateGetter(() => (ApuFireAlert.IsActive | _sqbs[2].IsFaultDetected) ? CyvoTor.IndicatorState.On : CyvoTor.IndicatorState.Off), (IEventSource)mip).WithPressToTest(EntityIds.Get(GlobalEntityEnum.S_FIRE_APU_DET_INOPT_PTT), false);
			// Lit in red as a warning while the FireLogic wheel well alarm is either active or
			// triggered.
			new ColoredIndicator("Fire Wheel well", EntityIds.Get(GlobalEntityEnum.I_FIRE_WHEEL_WELL_OVT), Categories.FireProtection, fireFaultGroup, new ColoredIndicator.StateGetter(() => (_control._FireWheelWell.IsActive || _control._FireWheelWell.IsTriggered) ? CyvoTor.IndicatorState.On : CyvoTor.IndicatorState.Off), (IEventSource)mip)
			{
				Color = BeldaLor.IndicatorColor.RED,
				IsWarning = true
			}.WithPressToTest(EntityIds.Get(GlobalEntityEnum.S_FIRE_WHEEL_WELL_OVT_PTT), false);
			// Each new switch position is copied into the FireLogic test input; the previous
			// position is ignored.
			new DiscreteInput("Ovht test", EntityIds.Get(GlobalEntityEnum.S_FIRE_FAULT_TEST), Categories.FireProtection, new DiscreteInput.DiscreteInputHandler((int position, int previous) => _control._OVHT_Test.Position = position), new string[3] { "Off", "Fault/Inop", "Ovht/Fire" });
			// Kept only in this local, which the indicator's lambda captures, so no other member
			// of this class reaches it.
			EngineAlarm lavatorySmokeAlert = new EngineAlarm("Lavatory smoke", (GlobalEntityId)null, new AlarmCodeSet(new short[2] { 26, 14 }), "Smoke has been detected in a lavatory.", "Smoke", "Lavatory");
			new ColoredIndicator("Lavatory smoke", "LAVATORY SMOKE", EntityIds.Get(GlobalEntityEnum.I_OH_LAV_SMOKE), Categories.Overhead, new ColoredIndicator.StateGetter(() => (lavatorySmokeAlert.IsActive || lavatorySmokeAlert.IsTriggered) ? CyvoTor.IndicatorState.On : CyvoTor.IndicatorState.Off), (IEventSource)WarningGroups.Get(ZenreVio.warningGroupEnum.OVERHEAD));
			_control = new FireLogic(system);
		}

		/// <summary>
		/// True as soon as FireSquib.AreAllNormal reports that the squibs are not all normal.
		/// </summary>
		[DataOutput]
		public bool IsFaultPresent => !FireSquib.AreAllNormal(_sqbs);

		[DataOutput]
		public bool IsFireLogicActive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _control.IsActive;
			}
		}

		/// <summary>
		/// f must be 0, 1 or 2, or the array access throws IndexOutOfRangeException. The result is
		/// the squib's fault flag.
		/// </summary>
		public bool IsZoneActive(int f)
		{
			return _sqbs[f].IsFaultDetected;
		}

		[DataOutput]
		public bool IsOverheatDetected => _sqbs.Any((FireSquib f) => f.IsOverheatDetected);

		[DataOutput]
		public bool IsFaultDetected => FireSquib.AnyFaulted(_sqbs);

		[DataOutput]
		public bool IsTestActive => FireSquib.AnyTesting(_sqbs);

		/// <summary>
		/// Returns false unconditionally, so this source never reports itself inhibited.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInhibited()
		{
			return false;
		}
	}
}
