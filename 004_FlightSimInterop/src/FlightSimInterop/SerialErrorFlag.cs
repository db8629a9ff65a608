/*
 * Byte-sized serial and script error codes numbered 0 to 8 in declared order.
 */
namespace FlightSimInterop
{
    internal enum SerialErrorFlag : byte
    {
        /// <summary>
        /// Each value names one error; the codes count up rather than occupy separate bits.
        /// </summary>
        ERROR_SERIAL_SIGNAL = 0,
        ERROR_SERIAL_OVERRUN,
        ERROR_SERIAL_BUFFER_FULL,
        ERROR_SERIAL_CRC,
        ERROR_SERIAL_PROTOCOL,
        ERROR_SERIAL_TIMEOUT,
        ERROR_SCRIPT_STACK,
        ERROR_SCRIPT_CALL_STACK,
        ERROR_SCRIPT_PROGRAM_COUNTER
    }
}
