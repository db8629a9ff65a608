namespace Aircraft_Systems
{
    /// <summary>
    /// The codes are individual bits, except GetDeviceData = 1, with gaps between some values, so
    /// each value should be kept exact and never renumbered.
    /// </summary>
    internal enum PoKeysCommand
    {
        GetDeviceData = 0x00000001, //Query all config data
        GetPinConfiguration = 0x00000020, //Query the pin configuration
        SetPinConfiguration = 0x00000040, //Set pin configuration
        GetPeripheralConfiguration = 0x00000080, //Query all peripheral configurations
        SetPeripheralConfiguration = 0x00000100, //Set all peripheral configurations
        GetDigitalPinValues = 0x00000400, //Query digital pin values
        SetDigitalPinValues = 0x00000800, //Set digital pin values


        /// <summary>
        /// The values jump from 0x800 to 0x8000 here, so the bits in between are unused by this
        /// enum.
        /// </summary>
        GetAnalogPinValues = 0x00008000, //Query analog pin values
        GetEncoderValues = 0x00010000, //Query encoder pin valus
        GetDigitalCounterValues = 0x00020000, //Query digital counter values
        SetPWMOutputs = 0x00040000, //Set PWM outputs
        SetEncoderValues = 0x00080000, //Set encoder values
        GetMatrixKeyboardConfiguration = 0x00100000, //Query matrix keyboard configuration
        SetMatrixKeyboardConfiguration = 0x00200000, //Set matrix keyboard configuration
        GetMatrixKeyboardKeysStatus = 0x00400000, //Query matrix keyboard keys status
        SetMatrixLEDconf = 0x00800000, //Set the matrix keyboard LED configuration
        SetMatrixLEDstat = 0x01000000, //Set matrix keyboard LED status
        LCD = 0x02000000, //Commands related to LCD driver
        poExtBusSet = 0x04000000 //Set ext Bus configuration
    }
}
