/*
 * Chooses between two date text formats, with IsoDateFormat as the zero default.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum DateFormatHandling
{
	IsoDateFormat,
	MicrosoftDateFormat
}
