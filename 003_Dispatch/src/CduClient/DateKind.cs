/*
 * Four date kinds, with Local as value zero and so the default.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum DateKind
{
	Local,
	Utc,
	Unspecified,
	RoundtripKind
}
