/*
 * A text filter with reset, filter and transform operations on strings.
 */
namespace AircraftSystems
{
	internal interface ITextFilter
	{
		void Reset();

		string FilterText(string p0);

		string TransformText(string p0);
	}
}
