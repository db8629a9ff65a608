/*
 * Three variant kinds, VariantA to VariantC, with values 0 to 2.
 */
namespace FlightSimBridge
{
	internal enum VariantKind
	{
		VariantA,
		VariantB,
		VariantC
	}
}
