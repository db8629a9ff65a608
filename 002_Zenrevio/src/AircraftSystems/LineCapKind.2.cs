/*
 * Line end cap style: none, a path, or an adjustable arrow.
 */
namespace AircraftSystems
{
	public enum LineCapKind
	{
		None,
		Path,
		AdjustableArrow
	}
}
