/*
 * Contract for objects that expose a name, an identifier and an active state.
 */
namespace Aviation.Simulation
{
	internal interface IIdentifiable
	{
		string Name { get; }

		bool IsActive { get; }

		string Identifier { get; }
	}
}
