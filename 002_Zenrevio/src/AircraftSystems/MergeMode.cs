/*
 * Chooses how two collections are combined: concatenate, union, replace, or merge.
 */
namespace AircraftSystems
{
	public enum MergeMode
	{
		Concat,
		Union,
		Replace,
		Merge
	}
}
