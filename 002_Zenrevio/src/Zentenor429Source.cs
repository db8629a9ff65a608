/// <summary>
/// Fuel quantity source that keeps the aircraft passed to its constructor.
/// </summary>
internal class Zentenor429Source : FuelQuantitySource
{
	private Aircraft aircraft;

	public Zentenor429Source(Aircraft c)
	{
		aircraft = c;
	}
}
