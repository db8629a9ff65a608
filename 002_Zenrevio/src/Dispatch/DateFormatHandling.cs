/*
 * Picks between ISO and Microsoft date formats; ISO is the zero default.
 */
namespace Dispatch
{
	public enum DateFormatHandling
	{
		IsoDateFormat,
		MicrosoftDateFormat
	}
}
