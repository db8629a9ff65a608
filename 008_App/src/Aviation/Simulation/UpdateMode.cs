/*
 * Chooses whether updates happen every time or only when a value changes.
 */
namespace Aviation.Simulation
{
	internal enum UpdateMode
	{
		Always,
		OnChanged
	}
}
