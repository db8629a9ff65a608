namespace App.Diagnostics
{
    /// <summary>
    /// Maps any object to a display name.
    /// </summary>
    internal interface IObjectNamer
    {
        string GetName(object value);
    }
}
