/*
 * Constant symbol strings for seconds and for unit values.
 */
namespace Aviation.Simulation
{
	internal struct UnitSymbols
	{
		public const string SecondsSymbol = "s";

		public const string UnitSymbol = "u";
	}
}
