namespace App.Diagnostics
{
    /// <summary>
    /// A source that has a name, an active flag and a text description.
    /// </summary>
    internal interface INamedSource
    {
        string SourceName
        {
            get;
        }

        bool IsActive
        {
            get;
        }

        string Description
        {
            get;
        }
    }
}
