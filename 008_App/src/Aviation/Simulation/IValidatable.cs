/*
 * Lets an object report whether its current state is valid.
 */
namespace Aviation.Simulation
{
	internal interface IValidatable
	{
		bool IsValid();
	}
}
