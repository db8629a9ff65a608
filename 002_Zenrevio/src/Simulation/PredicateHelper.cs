/*
 * Declares a static class with no members.
 */
namespace Simulation
{
	public static class PredicateHelper
	{
	}
}
