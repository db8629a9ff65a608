/*
 * Engine states grouped by value range: 0–3 basic states, 10–11 jogging and stopping, 20–21 home
 * and homing, 30–32 probing, and 100 and up for stop reasons.
 */
namespace FlightSimInterop
{
	internal enum PulseEngineState
	{
		peSTOPPED,
		peINTERNAL,
		peBUFFER,
		peRUNNING,
		peJOGGING = 10,
		peSTOPPING,
		peHOME = 20,
		peHOMING,
		pePROBECOMPLETE = 30,
		pePROBE,
		pePROBEERROR,
		peSTOP_LIMIT = 100,
		peSTOP_EMERGENCY,
		peSTOP_BUFFER_UNDERFLOW,
		peSTOP_NOT_READY = 110
	}
}
