/// <summary>
/// Catalog item carrying a code, label, category, group and sort order.
/// </summary>
unsafe struct CatalogEntry
{
    public string Code;
    public string Label;
    public byte Category;
    public byte Group;
    public int Order;
}
