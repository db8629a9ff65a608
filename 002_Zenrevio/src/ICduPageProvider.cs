using AlteLin;

/// <summary>
/// Supplies the pages shown on the CDU.
/// </summary>
public interface ICduPageProvider
{
    MenuPage[] getCDUPage();

    /// <summary>The id the provider is registered under (PageBase.RegisterPage).</summary>
    string PageId
    {
        get;
    }
}
