namespace App.Codec
{
    /// <summary>
    /// Public; IsoDateFormat is 0 and therefore the default.
    /// </summary>
    public enum DateFormat
    {
        IsoDateFormat,
        MicrosoftDateFormat
    }
}
