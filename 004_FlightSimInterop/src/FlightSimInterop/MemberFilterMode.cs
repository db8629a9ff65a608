/*
 * Says whether listed members are included or ignored; Include is zero and so the default.
 */
namespace FlightSimInterop
{
	public enum MemberFilterMode
	{
		Include,
		Ignore
	}
}
