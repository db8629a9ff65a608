/*
 * Identifiers for device features, each pinned to an explicit number from 0 to 59 with no gaps, so
 * a feature's value stays fixed wherever it is stored or exchanged even if members are reordered.
 */
namespace Dispatch
{
    enum DeviceFeature
    {
        /// <summary>
        /// Zero is KeyMapping, so an uninitialised DeviceFeature reads as KeyMapping rather than as
        /// no feature.
        /// </summary>
        KeyMapping = 0,
        TriggeredKeyMapping = 1,
        KeyRepeatDelay = 2,
        DigitalCounters = 3,
        JoystickButtonAxisMapping = 4,
        JoystickAnalogToDigitalMapping = 5,
        Encoders = 6,
        FastEncoders = 7,
        Macros = 8,
        MatrixKeyboard = 9,
        MatrixKeyboardTriggeredMapping = 10,
        PoNETMatrixKeyboard = 11,
        PWM = 12,
        LCD = 13,
        MatrixLED = 14,
        ConnectionSignal = 15,
        PoExtBus = 16,
        PoNET = 17,
        AnalogInputs = 18,
        AnalogFiltering = 19,
        InitOutputsStart = 20,
        /// <summary>
        /// Names such as protI2C and prot1wire keep their casing; renaming changes text produced by
        /// ToString or parsed by Enum.Parse.
        /// </summary>
        protI2C = 21,
        prot1wire = 22,
        AdditionalOptions = 23,
        LoadStatus = 24,
        CustomDeviceName = 25,
        PoTLog27support = 26,
        UltraFastEncoders = 27,
        SensorList = 28,
        WebInterface = 29,
        FailSafeSettings = 30,
        JoystickHATswitch = 31,
        UniversalReportServer = 32,
        ConfigurableDevicePID = 33,
        Cosm = 34,
        DigitalIOStartupValues = 35,
        PoIL = 36,
        FastUSBInterface = 37,
        SensorFailsafeSettings = 38,
        PulseEnginev2 = 39,
        Selectable10kPullUp = 40,
        MultiFunctionAnalogInput = 41,
        EasySensors = 42,
        CustomSensorUnits = 43,
        WebInterfaceEx = 44,
        LongDeviceName = 45,
        LCDprimary = 46,
        LCDsecondary = 47,
        USBDelayedStart = 48,
        RTC = 49,
        RTC_DST = 50,
        PPM_Decode = 51,
        MCS = 52,
        PE_BacklashCompensation = 53,
        MiscUSBSettings = 54,
        PoStepInterface = 55,
        DACOutput = 56,
        Modbus = 57,
        ConfigurableUSBInterfaces = 58,
        /// <summary>
        /// Highest value; anything sized by feature count, such as a lookup array, needs 60 slots.
        /// </summary>
        EstopMoveable = 59
    }
}
