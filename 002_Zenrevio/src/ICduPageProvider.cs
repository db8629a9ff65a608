/// <summary>
/// Supplies the pages shown on the CDU.
/// </summary>
public interface ICduPageProvider
{
    MenuPage[] getCDUPage();
}
