/*
 * Four navigation aid kinds, Vor through Ils, numbered 0 to 3.
 */
namespace FlightSimBridge
{
	public enum NavigationAidType2
	{
		Vor,
		Adf,
		Locator,
		Ils
	}
}
