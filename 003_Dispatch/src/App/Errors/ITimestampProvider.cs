/*
 * Supplies timestamps as long values, with units set by implementations.
 */
namespace App.Errors
{
	internal interface ITimestampProvider
	{
		long GetTimestamp();
	}
}
