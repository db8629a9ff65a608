/*
 * Chooses between ISO and Microsoft date formats; IsoDateFormat is 0, the default.
 */
namespace App.Sequences
{
    internal enum DateFormatHandling
    {
        IsoDateFormat,
        MicrosoftDateFormat
    };
}
