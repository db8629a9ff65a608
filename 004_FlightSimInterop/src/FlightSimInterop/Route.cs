/*
 * Bundles a label, a count and a list of integer-array paths, stored as passed in.
 */
using System.Collections.Generic;

namespace FlightSimInterop;

internal class Route
{
	public string Label;

	public int Count;

	public List<int[]> Paths;

	public Route(string label, int count, List<int[]> paths)
	{
		Label = label;
		Count = count;
		Paths = paths;
	}
}
