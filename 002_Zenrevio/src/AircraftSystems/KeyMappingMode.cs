/*
 * Values 1, 2, 4, 8 and 16 are distinct bits, so modes can be OR-combined.
 */
namespace AircraftSystems
{
	internal enum KeyMappingMode
	{
		enableKeyMapping = 1,
		directKeyMapping,
		macroKeyMapping = 4,
		continuousMacroMapping = 8,
		repeatedKeyMapping = 16
	}
}
