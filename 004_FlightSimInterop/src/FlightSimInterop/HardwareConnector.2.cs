/*
 * Declares codes and contracts for attached hardware: pin capability bits, board model numbers,
 * request and command codes, a feedback mode and an on/off state. It also declares the interfaces
 * that bindings, address sources, parameter stores, target receivers, sessions and command sinks
 * implement. Every enum member carries an explicit number, so code that stores or compares these
 * numbers depends on them staying fixed.
 */
using System.Collections.Generic;
using Pololu.Jrk;
using CyvoTor;
using BeldaLor;

namespace FlightSimInterop
{
    /// <summary>
    /// From pinNotAvailable up, each member is a distinct power of two, so capabilities can be
    /// OR-ed; for example, digitalInput | digitalOutput = 6. Without [Flags], such a combined value
    /// prints as its bare number.
    /// </summary>
    internal enum PinCapability : int
    {
        pinRestricted = 0,
        pinNotAvailable = 1,
        digitalInput = 2,
        digitalOutput = 4,
        analogInput = 8,
        analogOutput = 16,
        triggeredInput = 32,
        digitalCounter = 64,
        invertPin = 128,
        PWMoutput = 256,
        MF_AnalogInput = 512,
    }

    /// <summary>
    /// The numbers are sparse, with gaps such as 4–9 and 12–14. An int in a gap casts without error
    /// but matches no member, and UnsupportedDevice is 255.
    /// </summary>
    internal enum BoardModel : int
    {
        PoKeys55v1 = 0,
        PoKeys55v2 = 1,
        PoKeys55v3 = 2,
        PoKeys55_Recovery = 3,
        PoKeys56U = 10,
        PoKeys56E = 11,
        PoKeys56U_recovery = 15,
        PoKeys56E_recovery = 16,
        PoTLog27U = 20,
        PoTLog27E = 21,
        PoKeys57Uv0 = 28,
        PoKeys57Ev0 = 29,
        PoKeys57U = 30,
        PoKeys57E = 31,
        PoKeys57CNC = 32,
        PoPLC57NG = 37,
        PoKeys57CNCdb25 = 38,
        PoKeys57Utest = 39,
        PoKeys58EU = 40,
        PoBootload = 41,
        PoPLC = 50,
        UnsupportedDevice = 255,
    }

    /// <summary>
    /// Each code is a single bit (2^0, 2^10, 2^20, 2^30, 2^8), so codes can be OR-ed together
    /// without overlapping.
    /// </summary>
    internal enum DeviceRequestCode : int
    {
        GetDeviceConfiguration = 1,
        GetDeviceInputStatus = 1024,
        SetDeviceOutputStatus = 1048576,
        SetLEDPWMduty = 1073741824,
        ReadLightSensor = 256,
    }

    /// <summary>
    /// Every command is 129 or more, so each one has its top bit set when held in a byte.
    /// </summary>
    internal enum RequestCommand : int
    {
        REQUEST_GET_PARAMETER = 129,
        REQUEST_SET_PARAMETER = 130,
        REQUEST_GET_VARIABLES = 131,
        REQUEST_SET_TARGET = 132,
        REQUEST_CLEAR_ERRORS = 134,
        REQUEST_MOTOR_OFF = 135,
        REQUEST_REINITIALIZE = 144,
        REQUEST_START_BOOTLOADER = 255,
    }

    /// <summary>
    /// Byte-backed, so a FeedbackMode value occupies one byte.
    /// </summary>
    internal enum FeedbackMode : byte
    {
        FEEDBACK_MODE_NONE = 0,
        FEEDBACK_MODE_ANALOG = 1,
        FEEDBACK_MODE_TACHOMETER = 2,
    }

    internal enum SwitchState : int
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// Reads return nullable values, so an implementation can give no value instead of a default.
    /// One ReadValue overload takes a low and a high bound with the address. WriteIndicator is
    /// overloaded for a mode, a state with a colour, a bool or a double.
    /// </summary>
    internal interface IHardwareBinding : IEntityProvider
    {
        IEnumerable<HardwareEntry> GetEntries();
        /// <summary>
        /// Receives every group's addresses in one call, as a dictionary keyed by group.
        /// </summary>
        void LoadMap(Dictionary<HardwareGroup, HardwareAddress[]> map);
        bool? ReadState(HardwareAddress address);
        int? ReadValue(HardwareAddress address, int low, int high);
        int? ReadValue(HardwareAddress address);
        int? ReadCounter(HardwareAddress address);
        void WriteIndicator(HardwareAddress address, IndicatorMode mode);
        void WriteIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color);
        void WriteIndicator(HardwareAddress address, bool value);
        void WriteIndicator(HardwareAddress address, double value);
    }

    internal interface IAddressSource
    {
        IEnumerable<HardwareAddress> GetAddresses();
    }

    /// <summary>
    /// Parameter values are read and written as uint, keyed by jrkParameter.
    /// </summary>
    internal interface IJrkParameterStore
    {
        void SetParameter(jrkParameter parameter, uint value);
        uint GetParameter(jrkParameter parameter);
    }

    internal interface ITargetReceiver
    {
        void SetTarget(int target);
    }

    internal interface IDeviceSession
    {
        void Connect();
        void Apply(ConfigurationChange change);
        void Disconnect();
        bool Supports(SettingKind kind, string value);
    }

    internal interface IRefreshable3
    {
        void Refresh();
    }

    internal interface ICommandSink
    {
        void Dispatch(PanelCommand command);
    }
}
