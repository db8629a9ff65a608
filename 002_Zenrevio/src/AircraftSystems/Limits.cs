/*
 * Shared numeric caps: five retries, batches of six items and a history six deep.
 */
namespace AircraftSystems
{
	internal static class Limits
	{
		public const int					MaxRetries =			5;
		public const int					MaxBatchSize =			6;
		public const int					MaxHistoryDepth =			6;
	}
}
