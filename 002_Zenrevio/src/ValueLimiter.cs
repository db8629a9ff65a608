/*
 * Holds a value source delegate and an integer table built from range.
 */
using AlteLin;
using SharpAdditions;
internal class ValueLimiter
{
	internal ValueLimiter(ValueLimiter.ValueSource valueSource)
	{
		// The field initializer runs first, so range is 1000 here.
		table = new IntBlockTable(new int[]
		{
			-1,
			-range,
			0,
			0,
			1,
			range
		});
		source = valueSource;
	}

	private IntBlockTable table;

	private ValueLimiter.ValueSource source;

	private int range = 1000;

	internal delegate double ValueSource();
}
