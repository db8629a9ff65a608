/*
 * Two-valued outcome; COMPLETED is zero and so is the default value.
 */
namespace Aviation.Simulation
{
	internal enum OperationResult
	{
		COMPLETED,
		FAILED
	}
}
