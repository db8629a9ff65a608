namespace App.Diagnostics
{
    /// <summary>
    /// Returns true when this item passes the filter described by the context.
    /// </summary>
    internal interface IFilterable
    {
        bool Matches(FilterContext context);
    }
}
