/*
 * Serial check outcomes; Success is zero, the default value.
 */
namespace Dispatch
{
	internal enum SerialCheckResult
	{
		Success,
		Failed,
		NotASerial
	}
}
