/*
 * Names configuration sections as int-backed enum values; no member sets a value, so every number
 * is implied by the member's position.
 */
namespace AircraftSystems
{
    internal enum DeviceConfigSection : int
    {
        /// <summary>
        /// Numbering starts at zero here and rises by one per member: KeyMapping is 0, PWM is 12
        /// and EstopMoveable is 59. Inserting, removing or reordering a member changes every later
        /// number, so stored or transmitted integers would then name different sections.
        /// </summary>
        KeyMapping,
        TriggeredKeyMapping,
        KeyRepeatDelay,
        DigitalCounters,
        JoystickButtonAxisMapping,
        JoystickAnalogToDigitalMapping,
        Encoders,
        FastEncoders,
        Macros,
        MatrixKeyboard,
        MatrixKeyboardTriggeredMapping,
        PoNETMatrixKeyboard,
        PWM,
        LCD,
        MatrixLED,
        ConnectionSignal,
        PoExtBus,
        PoNET,
        AnalogInputs,
        AnalogFiltering,
        InitOutputsStart,
        protI2C,
        prot1wire,
        AdditionalOptions,
        LoadStatus,
        CustomDeviceName,
        PoTLog27support,
        UltraFastEncoders,
        SensorList,
        WebInterface,
        FailSafeSettings,
        JoystickHATswitch,
        UniversalReportServer,
        ConfigurableDevicePID,
        Cosm,
        DigitalIOStartupValues,
        PoIL,
        FastUSBInterface,
        SensorFailsafeSettings,
        PulseEnginev2,
        Selectable10kPullUp,
        MultiFunctionAnalogInput,
        EasySensors,
        CustomSensorUnits,
        WebInterfaceEx,
        LongDeviceName,
        LCDprimary,
        LCDsecondary,
        USBDelayedStart,
        RTC,
        RTC_DST,
        PPM_Decode,
        MCS,
        PE_BacklashCompensation,
        MiscUSBSettings,
        PoStepInterface,
        DACOutput,
        Modbus,
        ConfigurableUSBInterfaces,
        /// <summary>
        /// Appending new members after this one keeps all existing numbers unchanged.
        /// </summary>
        EstopMoveable
    }
}
