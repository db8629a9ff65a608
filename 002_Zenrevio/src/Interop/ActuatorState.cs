/*
 * Enumerates actuator states with fixed, gapped values, so axHOMINGSTART is 11 and axERROR is 20.
 */
namespace Interop
{
	internal enum ActuatorState
	{
		axSTOPPED,
		axREADY,
		axRUNNING,
		axBUFFER = 5,
		axHOME = 10,
		/// <summary>
		/// The homing and probing members count up implicitly from axHOME = 10, through 16 for
		/// axPROBESEARCH.
		/// </summary>
		axHOMINGSTART,
		axHOMINGSEARCH,
		axHOMINGBACK,
		axPROBED,
		axPROBESTART,
		axPROBESEARCH,
		axERROR = 20,
		axLIMIT = 30
	}
}
