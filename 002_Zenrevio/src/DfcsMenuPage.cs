/*
 * Builds the DFCS BITE test menu once, in the constructor, and getCDUPage hands it out as a
 * one-element array.
 */
using AlteLin;

internal class DfcsMenuPage : PageBase
{
	internal DfcsMenuPage() : base("DFCS")
	{
		this._menu = new MenuPage("DFCS menu");
		this._menu.Heading = "DFCS BITE TEST";
		// The nulls hold their positions so that " CONFIGURATION" stays at index 10, after "MAIN
		// MENU" at index 0.
		this._menu.Lines = new string[]
		{
			Localize("MAIN MENU"),
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			" CONFIGURATION"
		};
		// Of the six items, only EXIT gets a target, the index page; the others are built from a
		// label alone.
		this._menu.Items = new MenuPage.MenuItem[]
		{
			new MenuPage.MenuItem("FAULT REVIEW"),
			new MenuPage.MenuItem("LRU REPLACEMENT TESTS"),
			new MenuPage.MenuItem("LAND VERIFY"),
			new MenuPage.MenuItem("EXTENDED MAINTENANCE"),
			new MenuPage.MenuItem("IDENTIFICATION AND"),
			new MenuPage.MenuItem("EXIT",
			GetIndexPage())
		};
	}

	/// <summary>The menu alone (its twin DriveSet.CloseView returns its one page the same way).</summary>
	public override MenuPage[] getCDUPage()
	{
		return new MenuPage[] { this._menu };
	}

	private MenuPage _menu;
}
