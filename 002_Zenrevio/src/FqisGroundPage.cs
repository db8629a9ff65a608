/// <summary>
/// Creates the FQIS ground test menu, headed with FqisMenuPage's shared BITE title.
/// </summary>
internal class FqisGroundPage : PageBase
{
	private FqisGroundPage() : base("FQIS GROUND")
	{
		this._menu = new MenuPage("FQIS GROUND TEST");
		this._menu.Heading = FqisMenuPage.BiteTestTitle;
	}

	private MenuPage _menu;
}
