namespace App.Diagnostics
{
    /// <summary>
    /// IsValidName checks a name, and FormatName builds one from the options.
    /// </summary>
    internal interface IStringConverter
    {
        bool IsValidName(string name);
        string FormatName(FormatOptions options);
    }
}
