/*
 * A single boolean check, IsReady, that reports whether some state is ready.
 */
namespace CduClient;

internal interface IStateCheck
{
	bool IsReady();
}
