/*
 * Models an air/ground sensing unit. In advanced mode, each processState call derives its own
 * in-air and on-ground states from the aircraft's ground contact, pitch and bank, unless an
 * override mode forces them. Those cached states drive two sets of relays through the predicate
 * methods at the bottom. In simple mode it creates no relays or faults and reports the aircraft's
 * onGround flag directly. A lamp lights whenever the unit is failed or its power source is
 * inactive.
 */
using BeldaLor;
using ObdeTro;
using System.Collections.Generic;
using System.Linq;
using CyvoTor;

namespace ZenreVio
{
	sealed class AssistantSet : Element
	{
        PathTree aircraft;
		Element powerSource;

        public enum overrideModeEnum { NONE, IN_AIR, ON_GROUND };
        public bool isAdvanced;

		bool _inAir;
        bool _onGround;

        [DebugItem]
        public overrideModeEnum overrideMode;

        internal enum Relays
		{
			R584, R587, R589, R592, R593, R594,
			R585, R588, R590, R591, R595, R596
		}
		/// <summary>
		/// Holds one fault entry. Its active flag starts false and changes only when AddMenu polls
		/// the enable delegate.
		/// </summary>
		private sealed class PaneStack
		{			
			internal enum PSEUFaultEnum{AIR_GND_OVERRIDE}
			internal delegate bool XmlFileSettings();
			internal PSEUFaultEnum fault;
			internal string mechCode, elecCode;
			XmlFileSettings getEnable;
			bool isActive;
			public CyvoTor.Failure failure;

			internal PaneStack(PSEUFaultEnum fault, string mechCode, string elecCode)
				: this(fault, mechCode, elecCode, null, false) { }
			internal PaneStack(PSEUFaultEnum fault, string mechCode, string elecCode, XmlFileSettings getEnable)
				: this(fault, mechCode, elecCode, getEnable, false) { }
			/// <summary>
			/// The isActive parameter is not stored; it only decides whether a Failure is created,
			/// so entries built by the shorter constructors keep a null failure.
			/// </summary>
			internal PaneStack(PSEUFaultEnum fault, string mechCode, string elecCode, XmlFileSettings getEnable, bool isActive)
			{
				this.fault = fault;
				this.mechCode = mechCode;	
				this.elecCode = elecCode;
				this.getEnable = getEnable;
				if (isActive)
				{
					failure = new CyvoTor.Failure(elecCode, CyvoTor.FailDomainEnum.SYSTEMB_AIR_GROUND);					
					failure.softwareOnly = true;
				}
			}
			public bool FindSelection { get { return isActive; } }
			internal void AddMenu()
			{
				// With no enable delegate the flag keeps its previous value.
				if (getEnable != null) { isActive = getEnable(); }
			}
			
		}

		/// <summary>
		/// Created only in advanced mode and null otherwise, which is why the faulted properties
		/// test isAdvanced before touching it.
		/// </summary>
		Dictionary<PaneStack.PSEUFaultEnum, PaneStack> faults;

		[DebugItem]
		public bool nonDispatchableFaulted => isAdvanced && faults.Values.Any(f => f.FindSelection);

        [DebugItem]
		public bool dispatchableFaulted => isAdvanced && faults.Values.Any(f => f.FindSelection);

        /// <summary>
        /// In simple mode inAir and onGround are exact complements of aircraft.onGround. In
        /// advanced mode they return the values cached by the last processState, which can both be
        /// false.
        /// </summary>
        [DebugItem]
		public bool inAir => isAdvanced ? _inAir : !aircraft.onGround;

        [DebugItem]
		public bool onGround => isAdvanced ? _onGround : aircraft.onGround;
		bool noseOnGround;
		bool leftOnGround;
		bool rightOnGround;

		Dictionary<Relays, SimpleRelay> SYS1_Relays;
		Dictionary<Relays, SimpleRelay> SYS2_Relays;

		/// <summary>
		/// Read by SplitAddin to light the indicator.
		/// </summary>
		bool faulted => failed || !powerSource.isActive();

        public AssistantSet(PathTree parentVersion, bool isadvanced) : base(NetworkConverter.AttachTemplate(54086))
		{
            aircraft = parentVersion;
            isAdvanced = isadvanced;
            // The indicator polls SplitAddin for its state and is dimmed through master dim sector
            // 7.
            new Indicator(NetworkConverter.AttachTemplate(54086), NetworkConverter.AttachTemplate(54086), StubDesigner.DisableDisk((GlobalEntityEnum)399), BeldaLor.Domain.Misc, parentVersion.electrical.masterDimSectors[7], SplitAddin);
            if (isadvanced)
			{
                faults = new Dictionary<PaneStack.PSEUFaultEnum, PaneStack>();
				faults[PaneStack.PSEUFaultEnum.AIR_GND_OVERRIDE] = new PaneStack(PaneStack.PSEUFaultEnum.AIR_GND_OVERRIDE, NetworkConverter.AttachTemplate(54095), NetworkConverter.AttachTemplate(54112), GenerateNetwork);

				// When TemplateProvider.keywordsCount.isEnabled, each feed is a new circuit
				// breaker on its bus; otherwise the relays and power source attach straight to the
				// bus.
				Element CB_R584 = TemplateProvider.keywordsCount.isEnabled ? CircuitBreaker.create(NetworkConverter.AttachTemplate(54306), StubDesigner.DisableDisk((GlobalEntityEnum)1493), 2, NetworkConverter.AttachTemplate(54327), parentVersion.electrical.DCBus[0], false, StubDesigner.DisableDisk((GlobalEntityEnum)1495)) : parentVersion.electrical.DCBus[0];
				Element CB_R585 = TemplateProvider.keywordsCount.isEnabled ? CircuitBreaker.create(NetworkConverter.AttachTemplate(54344), StubDesigner.DisableDisk((GlobalEntityEnum)1494), 2, NetworkConverter.AttachTemplate(54365), parentVersion.electrical.batteryBus, false, StubDesigner.DisableDisk((GlobalEntityEnum)1496)) : parentVersion.electrical.batteryBus;
                Element CB_XX = TemplateProvider.keywordsCount.isEnabled ? CircuitBreaker.create(NetworkConverter.AttachTemplate(54086), null, 1, NetworkConverter.AttachTemplate(54382), parentVersion.electrical.batteryBus, false, AssistantEditor.parentVersion) : parentVersion.electrical.batteryBus;

                // All SYS1 relays draw from the DC bus 0 feed except R592, which uses the
                // battery-bus feed like every SYS2 relay. Each relay is handed one of the
                // predicate methods below.
                SYS1_Relays = new Dictionary<Relays, SimpleRelay>
				{
					{ Relays.R584, new SimpleRelay(NetworkConverter.AttachTemplate(54391), CB_R584, EnableSymbol) },
					{ Relays.R587, new SimpleRelay(NetworkConverter.AttachTemplate(54400), CB_R584, InsertFile) },
					{ Relays.R589, new SimpleRelay(NetworkConverter.AttachTemplate(54409), CB_R584, SearchDomain) },
					{ Relays.R592, new SimpleRelay(NetworkConverter.AttachTemplate(54418), CB_R585, ExitStub) },
					{ Relays.R593, new SimpleRelay(NetworkConverter.AttachTemplate(54427), CB_R584, InsertEditor) },
					{ Relays.R594, new SimpleRelay(NetworkConverter.AttachTemplate(54436), CB_R584, GenerateFile) }
				};
				SYS2_Relays = new Dictionary<Relays, SimpleRelay>
				{
					{ Relays.R585, new SimpleRelay(NetworkConverter.AttachTemplate(54445), CB_R585, HideAssistant) },
					{ Relays.R588, new SimpleRelay(NetworkConverter.AttachTemplate(54454), CB_R585, UnregisterAddin) },
					{ Relays.R590, new SimpleRelay(NetworkConverter.AttachTemplate(54463), CB_R585, DetachProject) },
					{ Relays.R591, new SimpleRelay(NetworkConverter.AttachTemplate(54472), CB_R585, RegisterOptions) },
					{ Relays.R595, new SimpleRelay(NetworkConverter.AttachTemplate(54481), CB_R585, DisposeMenuItem) },
					{ Relays.R596, new SimpleRelay(NetworkConverter.AttachTemplate(54490), CB_R585, GenerateTextFile) }
				};

                powerSource = CB_XX;
			}
			else
			{
				powerSource = parentVersion.electrical.batteryBus;
			}
		}

		public override void processState()
		{
			// Also keeps the loop below from touching faults, which is null in simple mode.
			if (!isAdvanced) return;

			// The inequalities are strict, so a bank strictly between -2 and 2 makes both left and
			// right true. If the aircraft is not on the ground, all three are false.
			noseOnGround = aircraft.onGround && aircraft.pitch < 2;
			leftOnGround = aircraft.onGround && aircraft.bank < 2;
			rightOnGround = aircraft.onGround && aircraft.bank > -2;

			// Example: on ground with pitch 3 and bank 0 gives nose false and left and right true.
			// So _onGround is false and _inAir is !false && (false || false), also false.
			_onGround = overrideMode != overrideModeEnum.NONE ? 
				(overrideMode == overrideModeEnum.ON_GROUND) : (noseOnGround && (leftOnGround || rightOnGround));

			_inAir = overrideMode != overrideModeEnum.NONE ?
				(overrideMode == overrideModeEnum.IN_AIR) : !noseOnGround && (!leftOnGround || ! rightOnGround);

			// Runs after the override has been applied, so the override fault reflects the current
			// overrideMode.
			foreach (PaneStack fp in faults.Values) fp.AddMenu();
		}

		/// <summary>
		/// The three override setters only change overrideMode; the forced states take effect at
		/// the next processState.
		/// </summary>
		public void ShowTreeNode()
		{
			if (overrideMode != overrideModeEnum.ON_GROUND) { overrideMode = overrideModeEnum.ON_GROUND; }
		}
		public void EnablePath()
		{
			if (overrideMode != overrideModeEnum.IN_AIR) { overrideMode = overrideModeEnum.IN_AIR; }
		}

		public void EnableBuilder()
		{
			if (overrideMode != overrideModeEnum.NONE) { overrideMode = overrideModeEnum.NONE; }
		}

		CyvoTor.IndicatorState SplitAddin()
		{
			return faulted ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
		}

		/// <summary>
		/// Enable check for the override fault: it is active whenever any override is set.
		/// </summary>
		bool GenerateNetwork()
		{
			return overrideMode != overrideModeEnum.NONE;
		}

		/// <summary>
		/// These relay predicates return states cached by the most recent processState call, not
		/// live aircraft data.
		/// </summary>
		bool EnableSymbol()
		{
			return inAir;
		}

		bool InsertFile()
		{
			return noseOnGround;
		}

		bool SearchDomain()
		{
			return onGround;
		}

		bool ExitStub()
		{
			return onGround;
		}

		bool InsertEditor()
		{
			return inAir;
		}

		bool GenerateFile()
		{
			return onGround;
		}

		bool HideAssistant()
		{
			return inAir;
		}

		bool UnregisterAddin()
		{
			return inAir;
		}

		bool DetachProject()
		{
			return onGround;
		}

		bool RegisterOptions()
		{
			return onGround;
		}

		bool DisposeMenuItem()
		{
			return noseOnGround;
		}

		bool GenerateTextFile()
		{
			return noseOnGround;
		}
	}
}
