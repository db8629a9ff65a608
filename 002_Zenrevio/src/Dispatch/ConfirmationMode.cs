/*
 * Three-way confirmation setting, numbered 0 to 2: no, request or yes.
 */
namespace Dispatch
{
	internal enum ConfirmationMode
	{
		NO,
		REQUEST,
		YES
	}
}
