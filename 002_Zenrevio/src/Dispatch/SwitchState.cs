/*
 * OFF is zero and ON is one, matching false and true as integers.
 */
namespace Dispatch
{
	public enum SwitchState
	{
		OFF,
		ON
	}
}
