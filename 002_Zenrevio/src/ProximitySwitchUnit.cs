/*
 * Models a proximity switch electronics unit as a simulated electrical element: it registers an
 * amber indicator lamp and picks the power source the unit runs from. When overrides are enabled
 * it also builds an AIR/GND OVERRIDE fault message and two dictionaries of ElectricalDevice
 * entries keyed by ReadoutId. Each device asks one of this unit's private closed-test methods for
 * its state, and each test just returns IsCrossFeedFlagged, IsValveFlagged or IsOverrideActive.
 * The dictionaries and the fault table exist only if overrides were enabled at construction time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class ProximitySwitchUnit : Element
{
    public ProximitySwitchUnit(Aircraft aircraft, bool overrides) : base("PSEU")
    {
        simConnect = aircraft;
        overridesEnabled = overrides;
        // The lamp is not kept in a field. It draws power from IndicatorPower[7] and reads its
        // state through the GetLampState delegate, so it reflects this unit for as long as the
        // delegate is called.
        new IndicatorLamp("PSEU", "PSEU", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_PSEU), LampColor.Amber, aircraft.ActiveMode.IndicatorPower[7], new IndicatorLamp.IndicatorStateGetter(GetLampState));
        // With overrides disabled, faultMessages, primaryReadouts and secondaryReadouts stay null,
        // so any code that reads them must check for null first.
        if (overridesEnabled)
        {
            faultMessages = new Dictionary<FaultMessage.MessageCode, FaultMessage>();
            // The four-argument constructor passes hasNetworkElement as false, so this message
            // gets no NetworkEntry. Its condition is IsAirStateKnown, so it counts as active
            // whenever AirStateValue is IN_AIR or ON_GROUND.
            faultMessages[FaultMessage.MessageCode.AIR_GND_OVERRIDE] = new FaultMessage(FaultMessage.MessageCode.AIR_GND_OVERRIDE, "32-04001", "AIR/GND OVERRIDE shows that the PSEU outputs are in the override condition(this is not a fault).", new FaultMessage.ActiveCondition(IsAirStateKnown));
            // When GearAuralEnabled is set, each source is a circuit breaker fed from the bus,
            // rated 2.0 here and 1.0 for the unit itself. Otherwise the bus element is used
            // directly. System 1 hangs off BusPower[0], while system 2 and the unit itself hang
            // off StandbyPower.
            Element system1Source = StartupHook.Instance4.GearAuralEnabled ? CircuitBreaker.Create("PSEU SYS 1", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.CB_P6_3_C16_PSEU_SYS1), 2.0, "P6-3 C16", aircraft.ActiveMode.BusPower[0], false, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_P6_3_C16_PSEU_SYS1), null, true) : aircraft.ActiveMode.BusPower[0];
            Element system2Source = StartupHook.Instance4.GearAuralEnabled ? CircuitBreaker.Create("PSEU SYS 2", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.CB_P6_3_C15_PSEU_SYS2), 2.0, "P6-3 C15", aircraft.ActiveMode.StandbyPower, false, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_P6_3_C15_PSEU_SYS1), null, true) : aircraft.ActiveMode.StandbyPower;
            Element pseuSource = StartupHook.Instance4.GearAuralEnabled ? CircuitBreaker.Create("PSEU", null, 1.0, "A1B2", aircraft.ActiveMode.StandbyPower, false, null, null, true) : aircraft.ActiveMode.StandbyPower;
            // Five primary devices are fed from system1Source, but R592 is fed from system2Source.
            // Removing power from system 1 therefore leaves R592 still powered.
            this.primaryReadouts = new Dictionary<ReadoutId, ElectricalDevice>
            {
                {
                    ReadoutId.R584,
                    new ElectricalDevice("R584", system1Source, new ElectricalDevice.ClosedTest(IsR584Closed))
                },
                {
                    ReadoutId.R587,
                    new ElectricalDevice("R587", system1Source, new ElectricalDevice.ClosedTest(IsR587Closed))
                },
                {
                    ReadoutId.R589,
                    new ElectricalDevice("R589", system1Source, new ElectricalDevice.ClosedTest(IsR589Closed))
                },
                {
                    ReadoutId.R592,
                    new ElectricalDevice("R592", system2Source, new ElectricalDevice.ClosedTest(IsR592Closed))
                },
                {
                    ReadoutId.R593,
                    new ElectricalDevice("R593", system1Source, new ElectricalDevice.ClosedTest(IsR593Closed))
                },
                {
                    ReadoutId.R594,
                    new ElectricalDevice("R594", system1Source, new ElectricalDevice.ClosedTest(IsR594Closed))
                }
            };
            // All six secondary devices share system2Source.
            this.secondaryReadouts = new Dictionary<ReadoutId, ElectricalDevice>
            {
                {
                    ReadoutId.R585,
                    new ElectricalDevice("R585", system2Source, new ElectricalDevice.ClosedTest(IsR585Closed))
                },
                {
                    ReadoutId.R588,
                    new ElectricalDevice("R588", system2Source, new ElectricalDevice.ClosedTest(IsR588Closed))
                },
                {
                    ReadoutId.R590,
                    new ElectricalDevice("R590", system2Source, new ElectricalDevice.ClosedTest(IsR590Closed))
                },
                {
                    ReadoutId.R591,
                    new ElectricalDevice("R591", system2Source, new ElectricalDevice.ClosedTest(IsR591Closed))
                },
                {
                    ReadoutId.R595,
                    new ElectricalDevice("R595", system2Source, new ElectricalDevice.ClosedTest(IsR595Closed))
                },
                {
                    ReadoutId.R596,
                    new ElectricalDevice("R596", system2Source, new ElectricalDevice.ClosedTest(IsR596Closed))
                }
            };
            this.epsuEleProvider = pseuSource;
            // The early return keeps the breaker-backed pseuSource from being overwritten by the
            // plain standby bus assignment below.
            return;
        }
        // Without overrides, the unit is powered straight from standby power and no breaker is
        // created.
        this.epsuEleProvider = aircraft.ActiveMode.StandbyPower;
    }

    /// <summary>
    /// The setter is private, so only code inside this class can change the override flag. R587,
    /// R595 and R596 read this flag as their closed state.
    /// </summary>
    public bool IsOverrideActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return isOverrideActive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            isOverrideActive = value;
        }
    }

    public bool IsCrossFeedActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return isCrossFeedActive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            isCrossFeedActive = value;
        }
    }

    public bool IsPressureActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return isPressureActive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            isPressureActive = value;
        }
    }

    /// <summary>
    /// Because NONE is the first enum member, a new unit starts with AirStateValue at NONE, so this
    /// returns false until the air state is assigned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsAirStateKnown()
    {
        return AirStateValue != AirState.NONE;
    }

    /// <summary>
    /// The twelve closed tests share three flags. IsCrossFeedFlagged closes R584, R593, R585 and
    /// R588. IsValveFlagged closes R589, R592, R594, R590 and R591. IsOverrideActive closes R587,
    /// R595 and R596.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR584Closed()
    {
        return IsCrossFeedFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR587Closed()
    {
        return IsOverrideActive;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR589Closed()
    {
        return IsValveFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR592Closed()
    {
        return IsValveFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR593Closed()
    {
        return IsCrossFeedFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR594Closed()
    {
        return IsValveFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR585Closed()
    {
        return IsCrossFeedFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR588Closed()
    {
        return IsCrossFeedFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR590Closed()
    {
        return IsValveFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR591Closed()
    {
        return IsValveFlagged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR595Closed()
    {
        return IsOverrideActive;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsR596Closed()
    {
        return IsOverrideActive;
    }

    /// <summary>
    /// This is a public field, so callers set it directly. It drives the AIR/GND OVERRIDE message
    /// condition through IsAirStateKnown.
    /// </summary>
    [DisplayText]
    public AirState AirStateValue;

    private Aircraft simConnect;

    /// <summary>
    /// Holds the breaker or bus element chosen in the constructor as the unit's own power source.
    /// </summary>
    private Element epsuEleProvider;

    /// <summary>
    /// This is only consulted in the constructor. Changing it afterwards does not create or remove
    /// the dictionaries.
    /// </summary>
    public bool overridesEnabled;

    private bool stateFlag1;

    private bool stateFlag2;

    private bool stateFlag3;

    private bool stateFlag4;

    public Action OnOverrideChanged;

    public Action OnFaultChanged;

    private Dictionary<FaultMessage.MessageCode, FaultMessage> faultMessages;

    /// <summary>
    /// The keys are R584, R587, R589, R592, R593 and R594, and the dictionary is null when
    /// overrides are off.
    /// </summary>
    internal Dictionary<ReadoutId, ElectricalDevice> primaryReadouts;

    /// <summary>
    /// The keys are R585, R588, R590, R591, R595 and R596, and the dictionary is null when
    /// overrides are off.
    /// </summary>
    internal Dictionary<ReadoutId, ElectricalDevice> secondaryReadouts;

    private bool isOverrideActive;

    private bool isCrossFeedActive;

    private bool isPressureActive;

    /// <summary>
    /// Both shorter constructors chain to the five-argument one. The three-argument form leaves
    /// condition null, and both shorter forms set hasNetworkElement to false.
    /// </summary>
    private class FaultMessage
    {
        internal FaultMessage(MessageCode code, string displayId, string description) : this(code, displayId, description, null, false)
        {
        }

        internal FaultMessage(MessageCode code, string displayId, string description, ActiveCondition condition) : this(code, displayId, description, condition, false)
        {
        }

        internal FaultMessage(MessageCode code, string displayId, string description, ActiveCondition condition, bool hasNetworkElement)
        {
            Code = code;
            DisplayId = displayId;
            Description = description;
            this.condition = condition;
            if (hasNetworkElement)
            {
                // A network entry in the Gear fail domain is created only on request, using the
                // description as its text. In every other case NetworkEntry stays null.
                NetworkEntry = new NetworkElement(description, CyvoTor.FailDomainEnum.Gear);
                NetworkEntry.LabelIsNull = true;
            }
        }

        public bool IsSuppressed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isSuppressed;
            }
        }

        public MessageCode Code;

        public string DisplayId;

        public string Description;

        /// <summary>
        /// This field is readonly and set once in the constructor. It can be null when the
        /// three-argument constructor is used.
        /// </summary>
        private readonly ActiveCondition condition;

        private bool isSuppressed;

        public NetworkElement NetworkEntry;

        public enum MessageCode
        {
            AIR_GND_OVERRIDE
        }

        public delegate bool ActiveCondition();
    }

    /// <summary>
    /// NONE is the default value, meaning the air/ground state has not been set.
    /// </summary>
    public enum AirState
    {
        NONE,
        IN_AIR,
        ON_GROUND
    }

    /// <summary>
    /// The declaration order lists the six primary ids first (values 0 to 5), then the six
    /// secondary ids (values 6 to 11). This order differs from the numeric order of the names.
    /// </summary>
    internal enum ReadoutId
    {
        R584,
        R587,
        R589,
        R592,
        R593,
        R594,
        R585,
        R588,
        R590,
        R591,
        R595,
        R596
    }
}
