/*
 * Approach state bits; each member is a distinct power of two, so members can be or-ed together.
 */
namespace Aviation.Simulation
{
	internal enum ApproachFlags
	{
		IFR = 1,
		CHANGED_ALT = 2,
		CHANGED_HDG = 4,
		LEFTTURN = 8,
		ATCLEAREDALT = 16,
		ASSIGNALTONMISSED = 32,
		INFLIGHTIFRREQUEST = 64,
		FIRSTAPPROACHASSIGNMENT = 128,
		DECLAREDPUBLISHEDMISSED = 256,
		ARRIVALDESCENT = 512
	}
}
