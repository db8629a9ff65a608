/*
 * Retry limits; MaxRetryCount equals LongRetryCount at six, one above ShortRetryCount.
 */
namespace Dispatch
{
	internal static class DelayConstants
	{
		public const int ShortRetryCount = 5;

		public const int LongRetryCount = 6;

		public const int MaxRetryCount = 6;
	}
}
