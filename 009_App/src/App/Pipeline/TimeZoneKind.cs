/*
 * Describes how a time relates to UTC, with Unspecified as zero.
 */
using System.Diagnostics.CodeAnalysis;

namespace App.Pipeline
{
	internal enum TimeZoneKind
	{
		Unspecified,
		Utc,
		LocalWestOfUtc,
		LocalEastOfUtc
	}
}
