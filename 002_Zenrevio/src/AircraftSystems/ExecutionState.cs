/*
 * Names execution states by byte code in bands, with jogging at 0x0A–0x0B, homing at 0x14–0x15 and
 * the stop variants from 0x64 up; the default value is peSTOPPED.
 */
namespace AircraftSystems
{
    enum ExecutionState
    {
        peSTOPPED = 0x00,
        peINTERNAL = 0x01,
        peBUFFER = 0x02,
        peRUNNING = 0x03,
        peJOGGING = 0x0A,
        peSTOPPING = 0x0B,
        peHOME = 0x14,
        peHOMING = 0x15,
        pePROBECOMPLETE = 0x1E,
        pePROBE = 0x1F,
        pePROBEERROR = 0x20,
        peSTOP_LIMIT = 0x64,
        peSTOP_EMERGENCY = 0x65,
        peSTOP_BUFFER_UNDERFLOW = 0x66,
        peSTOP_NOT_READY = 0x6E
    }
}
